/*
 * Each time the component is enabled, it fills the five game-over labels from Player's static
 * values and MainGameUI.str_time, so the panel shows the figures of the run just ended.
 */
using UnityEngine;

public class GameOverUI : MonoBehaviour {
		public UILabel score_label;
		public UILabel hScore_label;
		public UILabel dis_label;
		public UILabel time_label;
		public UILabel coin_label;
		void OnEnable () {
				score_label.text = Player.getCurScore ().ToString ();
				hScore_label.text = Player.getHighScore ().ToString ();
				dis_label.text = Player.distance.ToString ();
				time_label.text = MainGameUI.str_time + string.Empty;
				coin_label.text = Player.coins.ToString ();
		}
}
