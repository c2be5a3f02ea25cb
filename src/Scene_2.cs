/*
 * Plays enter and leave slides for four groups of UI objects set in the inspector: rank, pause,
 * in-game HUD and game-over panels. Other code reaches the instance through _self. Each in-method
 * enables and resets the TweenPosition on every object of its group, and the matching out-method
 * does the same with TweenPosition_back, so the two directions are driven by separate components
 * on the same objects.
 */
using UnityEngine;

public class Scene_2 : MonoBehaviour {
	/// <summary>
	/// Set in Awake, so it stays null until this object has woken; a second instance would
	/// overwrite it.
	/// </summary>
	public static Scene_2 _self;
	void Awake(){
		_self = this;
	}
	/// <summary>
	/// Every object here needs both a TweenPosition and a TweenPosition_back; a missing component
	/// makes GetComponent return null and the calls below throw.
	/// </summary>
	public GameObject Rank_1, Rank_2, Rank_3, Rank_4;
	public void outRank(){
		// Enabling comes before Reset on each object, so the tween starts over from its start
		// state even if it has already run once.
		Rank_1.transform.GetComponent<TweenPosition_back>().enabled = true;
		Rank_1.transform.GetComponent<TweenPosition_back>().Reset();
		Rank_2.transform.GetComponent<TweenPosition_back>().enabled = true;
		Rank_2.transform.GetComponent<TweenPosition_back>().Reset();
		Rank_3.transform.GetComponent<TweenPosition_back>().enabled = true;
		Rank_3.transform.GetComponent<TweenPosition_back>().Reset();
		Rank_4.transform.GetComponent<TweenPosition_back>().enabled = true;
		Rank_4.transform.GetComponent<TweenPosition_back>().Reset();
	}
	/// <summary>
	/// The rank objects are handled in the same order as in outRank, all within a single call and
	/// frame, so all four start together.
	/// </summary>
	public void inRank(){
		Rank_1.transform.GetComponent<TweenPosition>().enabled = true;
		Rank_1.transform.GetComponent<TweenPosition>().Reset();
		Rank_2.transform.GetComponent<TweenPosition>().enabled = true;
		Rank_2.transform.GetComponent<TweenPosition>().Reset();
		Rank_3.transform.GetComponent<TweenPosition>().enabled = true;
		Rank_3.transform.GetComponent<TweenPosition>().Reset();
		Rank_4.transform.GetComponent<TweenPosition>().enabled = true;
		Rank_4.transform.GetComponent<TweenPosition>().Reset();
	}
	/// <summary>
	/// Pause panel objects; like the rank group, all four must be assigned in the inspector before
	/// outPause or inPause runs.
	/// </summary>
	public GameObject Pause_1, Pause_2, Pause_3, Pause_4;
	/// <summary>
	/// Each object gets two GetComponent lookups, one to enable and one to reset, and both find the
	/// same component.
	/// </summary>
	public void outPause(){
		Pause_1.transform.GetComponent<TweenPosition_back>().enabled = true;
		Pause_1.transform.GetComponent<TweenPosition_back>().Reset();
		Pause_2.transform.GetComponent<TweenPosition_back>().enabled = true;
		Pause_2.transform.GetComponent<TweenPosition_back>().Reset();
		Pause_3.transform.GetComponent<TweenPosition_back>().enabled = true;
		Pause_3.transform.GetComponent<TweenPosition_back>().Reset();
		Pause_4.transform.GetComponent<TweenPosition_back>().enabled = true;
		Pause_4.transform.GetComponent<TweenPosition_back>().Reset();
	}
	public void inPause(){
		Pause_1.transform.GetComponent<TweenPosition>().enabled = true;
		Pause_1.transform.GetComponent<TweenPosition>().Reset();
		Pause_2.transform.GetComponent<TweenPosition>().enabled = true;
		Pause_2.transform.GetComponent<TweenPosition>().Reset();
		Pause_3.transform.GetComponent<TweenPosition>().enabled = true;
		Pause_3.transform.GetComponent<TweenPosition>().Reset();
		Pause_4.transform.GetComponent<TweenPosition>().enabled = true;
		Pause_4.transform.GetComponent<TweenPosition>().Reset();
	}
	/// <summary>
	/// HUD objects for bar, coins, life, distance, score and time; this group has six members
	/// rather than four.
	/// </summary>
	public GameObject Game_bar, Game_coin, Game_life, Game_dist, Game_score, Game_time;
	public void outGame(){
		Game_bar.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_bar.transform.GetComponent<TweenPosition_back>().Reset();
		Game_coin.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_coin.transform.GetComponent<TweenPosition_back>().Reset();
		Game_life.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_life.transform.GetComponent<TweenPosition_back>().Reset();
		Game_dist.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_dist.transform.GetComponent<TweenPosition_back>().Reset();
		Game_score.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_score.transform.GetComponent<TweenPosition_back>().Reset();
		Game_time.transform.GetComponent<TweenPosition_back>().enabled = true;
		Game_time.transform.GetComponent<TweenPosition_back>().Reset();
	}
	/// <summary>
	/// An unassigned field throws NullReferenceException partway through, leaving the earlier
	/// objects moving and the later ones still.
	/// </summary>
	public void inGame(){
		Game_bar.transform.GetComponent<TweenPosition>().enabled = true;
		Game_bar.transform.GetComponent<TweenPosition>().Reset();
		Game_coin.transform.GetComponent<TweenPosition>().enabled = true;
		Game_coin.transform.GetComponent<TweenPosition>().Reset();
		Game_life.transform.GetComponent<TweenPosition>().enabled = true;
		Game_life.transform.GetComponent<TweenPosition>().Reset();
		Game_dist.transform.GetComponent<TweenPosition>().enabled = true;
		Game_dist.transform.GetComponent<TweenPosition>().Reset();
		Game_score.transform.GetComponent<TweenPosition>().enabled = true;
		Game_score.transform.GetComponent<TweenPosition>().Reset();
		Game_time.transform.GetComponent<TweenPosition>().enabled = true;
		Game_time.transform.GetComponent<TweenPosition>().Reset();
	}
	/// <summary>
	/// Game-over panel objects, eight in all, each carrying both tween components.
	/// </summary>
	public GameObject Over_1, Over_2, Over_3, Over_4,Over_5, Over_6, Over_7, Over_8;
	/// <summary>
	/// Starts the leave animation for all eight game-over objects, in field order from Over_1 to
	/// Over_8.
	/// </summary>
	public void outOver(){
		Over_1.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_1.transform.GetComponent<TweenPosition_back>().Reset();
		Over_2.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_2.transform.GetComponent<TweenPosition_back>().Reset();
		Over_3.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_3.transform.GetComponent<TweenPosition_back>().Reset();
		Over_4.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_4.transform.GetComponent<TweenPosition_back>().Reset();
		Over_5.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_5.transform.GetComponent<TweenPosition_back>().Reset();
		Over_6.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_6.transform.GetComponent<TweenPosition_back>().Reset();
		Over_7.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_7.transform.GetComponent<TweenPosition_back>().Reset();
		Over_8.transform.GetComponent<TweenPosition_back>().enabled = true;
		Over_8.transform.GetComponent<TweenPosition_back>().Reset();
	}
	/// <summary>
	/// Like the other groups, this returns nothing and gives no signal when the tweens finish.
	/// </summary>
	public void inOver(){
		Over_1.transform.GetComponent<TweenPosition>().enabled = true;
		Over_1.transform.GetComponent<TweenPosition>().Reset();
		Over_2.transform.GetComponent<TweenPosition>().enabled = true;
		Over_2.transform.GetComponent<TweenPosition>().Reset();
		Over_3.transform.GetComponent<TweenPosition>().enabled = true;
		Over_3.transform.GetComponent<TweenPosition>().Reset();
		Over_4.transform.GetComponent<TweenPosition>().enabled = true;
		Over_4.transform.GetComponent<TweenPosition>().Reset();
		Over_5.transform.GetComponent<TweenPosition>().enabled = true;
		Over_5.transform.GetComponent<TweenPosition>().Reset();
		Over_6.transform.GetComponent<TweenPosition>().enabled = true;
		Over_6.transform.GetComponent<TweenPosition>().Reset();
		Over_7.transform.GetComponent<TweenPosition>().enabled = true;
		Over_7.transform.GetComponent<TweenPosition>().Reset();
		Over_8.transform.GetComponent<TweenPosition>().enabled = true;
		Over_8.transform.GetComponent<TweenPosition>().Reset();
	}
}
