/*
 * Plays the opening and closing tweens of the select and score screens' elements. Each out method
 * enables and Resets the TweenPosition_back component on every element of one screen. Each in
 * method does the same with TweenPosition, so every listed object needs both components. _self,
 * set in Awake, gives other scripts access to the instance.
 */
using UnityEngine;

public class Scene_1:MonoBehaviour
{
		/// <summary>
		/// Set in Awake, so if several instances exist the last to awake is kept.
		/// </summary>
		public static Scene_1 _self;
		/// <summary>
		/// The three elements moved together by outScore and inScore.
		/// </summary>
		public GameObject Score_back;
		public GameObject Score_scoreRight;
		public GameObject Score_scores;

		/// <summary>
		/// The ten elements moved together by outSelect and inSelect.
		/// </summary>
		public GameObject Select_back;
		public GameObject Select_playBuy;
		public GameObject Select_acc;
		public GameObject Select_coin;
		public GameObject Select_ctrl;
		public GameObject Select_life;
		public GameObject Select_lock;
		public GameObject Select_spd;
		public GameObject Select_next;
	public GameObject Select_prev;
	void Awake ()
	{
		_self=this;
	}
	public void outSelect ()
	{
		// The component is enabled and then Reset on every call, so each call re-arms the tween
		// instead of relying on its earlier state. If TweenPosition_back is missing, GetComponent
		// returns null and this line throws.
		Select_back.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_back.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_playBuy.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_playBuy.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_acc.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_acc.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_coin.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_coin.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_ctrl.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_ctrl.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_life.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_life.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_lock.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_lock.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_spd.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_spd.transform.GetComponent<TweenPosition_back> ().Reset ();
		Select_next.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Select_next.transform.GetComponent<TweenPosition_back> ().Reset ();
			Select_prev.transform.GetComponent<TweenPosition_back> ().enabled = true;
			Select_prev.transform.GetComponent<TweenPosition_back> ().Reset ();
	}
	public void inSelect ()
	{
		// Mirror of outSelect using TweenPosition, on the same ten objects in the same order.
		Select_back.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_back.transform.GetComponent<TweenPosition> ().Reset ();
		Select_playBuy.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_playBuy.transform.GetComponent<TweenPosition> ().Reset ();
		Select_acc.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_acc.transform.GetComponent<TweenPosition> ().Reset ();
		Select_coin.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_coin.transform.GetComponent<TweenPosition> ().Reset ();
		Select_ctrl.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_ctrl.transform.GetComponent<TweenPosition> ().Reset ();
		Select_life.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_life.transform.GetComponent<TweenPosition> ().Reset ();
		Select_lock.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_lock.transform.GetComponent<TweenPosition> ().Reset ();
		Select_spd.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_spd.transform.GetComponent<TweenPosition> ().Reset ();
		Select_next.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_next.transform.GetComponent<TweenPosition> ().Reset ();
		Select_prev.transform.GetComponent<TweenPosition> ().enabled = true;
		Select_prev.transform.GetComponent<TweenPosition> ().Reset ();
	}
	public void outScore ()
	{
		// Score-screen counterpart of outSelect for its three elements.
		Score_back.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Score_back.transform.GetComponent<TweenPosition_back> ().Reset ();
		Score_scoreRight.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Score_scoreRight.transform.GetComponent<TweenPosition_back> ().Reset ();
		Score_scores.transform.GetComponent<TweenPosition_back> ().enabled = true;
		Score_scores.transform.GetComponent<TweenPosition_back> ().Reset ();

	}
	public void inScore ()
	{
		// Mirror of outScore using TweenPosition.
		Score_back.transform.GetComponent<TweenPosition> ().enabled = true;
		Score_back.transform.GetComponent<TweenPosition> ().Reset ();
		Score_scoreRight.transform.GetComponent<TweenPosition> ().enabled = true;
		Score_scoreRight.transform.GetComponent<TweenPosition> ().Reset ();
		Score_scores.transform.GetComponent<TweenPosition> ().enabled = true;
		Score_scores.transform.GetComponent<TweenPosition> ().Reset ();
	}



	
}
