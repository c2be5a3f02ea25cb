/*
 * Drives the play scene's HUD and its pause, game-over, rank-list and ready screens through
 * Player's static gameState and NextState. Each on... handler checks the current state, sets
 * gameState to State_Wait and NextState to the target, then starts a Scene_2 transition. The
 * public Out...Panel methods later read NextState and finish the move by switching state, resuming
 * or loading level 0. Panels are hidden by parking them 100000 units away rather than deactivating
 * them. The background objects' active flags record which screen the player came from.
 */
using UnityEngine;
using System.Collections;

public class MainGameUI : MonoBehaviour
{
		public GameObject mainGamePanel;
		public GameObject pausePanel;
		public GameObject rankListPanel;
		public GameObject gameOverPanel;
		public GameObject readyPanel;
		public GameObject readyBG;
		public GameObject rankBG;
		public GameObject pauseBG;
		public GameObject gameOverBG;
		public UIFilledSprite left_Fill;
		public UIFilledSprite right_Fill;
		public GameObject life_1;
		public GameObject life_2;
		public GameObject life_3;
		public GameObject music_on;
		public GameObject music_off;
		public UILabel score_label;
		public UILabel time_label;
		public UILabel dis_label;
		public UILabel coin_label;
		public UILabel speed_label;
		public GameObject itemIcon1;
		public GameObject itemIcon2;
		public GameObject itemIcon3;
		public GameObject touchTips;
		/// <summary>
		/// Set once any touch is seen during normal play and never cleared in this class, so the
		/// touch hint stays hidden from then on.
		/// </summary>
		private bool isTips;
		/// <summary>
		/// Set in Awake, so the last MainGameUI to awake is kept; onRankBackClick and RankBackClick
		/// read the screen flags through it.
		/// </summary>
		public static MainGameUI instance;

		/// <summary>
		/// Elapsed play time as HH:MM:SS, written by showTime only during normal play; GameOverUI
		/// reads it, so after a game over it still holds the last time shown.
		/// </summary>
		public static string str_time = string.Empty;
		void Awake ()
		{
				instance = this;
		}
		void Start ()
		{
				// Lives are drawn before the first Update; the four overlay panels are parked
				// off-screen and their backgrounds deactivated, leaving only the main HUD.
				setLife (Player.life);
				itemIcon1.SetActiveRecursively (false);
				itemIcon2.SetActiveRecursively (false);
				itemIcon3.SetActiveRecursively (false);
				pausePanel.transform.localPosition = Vector3.up * 100000;
				pauseBG.active = false;
				rankListPanel.transform.localPosition = Vector3.left * 100000;
				rankBG.active = false;
				gameOverPanel.transform.localPosition = Vector3.left * 100000;
				gameOverBG.active = false;
				readyPanel.transform.localPosition = Vector3.left * 100000;
				readyBG.active = false;
				touchTips.SetActiveRecursively (false);
				mainGamePanel.SetActiveRecursively (true);
				music_on.active = SoundsManager.isSoundPlay;
				music_off.active = !SoundsManager.isSoundPlay;
		}
		/// <summary>
		/// Shows one icon per life for values 0 to 3; any other value leaves the icons as they
		/// were.
		/// </summary>
		void setLife (int _life)
		{
				if (_life == 0) {
						life_1.active = false;
						life_2.active = false;
						life_3.active = false;
				} else if (_life == 1) {
						life_1.active = true;
						life_2.active = false;
						life_3.active = false;
				} else if (_life == 2) {
						life_1.active = true;
						life_2.active = true;
						life_3.active = false;
				} else if (_life == 3) {
						life_1.active = true;
						life_2.active = true;
						life_3.active = true;
				} 
		}
		/// <summary>
		/// Completes the pause begun by onPauseClick; any other NextState is ignored here.
		/// </summary>
		public void OutGamePanel ()
		{
				if (Player.NextState == Constant.State_Pause) {
						gamePause ();
				}
		}
		/// <summary>
		/// Completes the move away from the pause screen requested by onResumeClick, onMainClick,
		/// onSelectClick or onScoreClick, according to NextState.
		/// </summary>
		public void OutPausePanel ()
		{
				if (Player.NextState == Constant.State_Normal) {
						gameResume ();
				} else if (Player.NextState == Constant.State_Main) {
						MainClick ();
				} else if (Player.NextState == Constant.State_Select) {
						SelectClick ();
				} else if (Player.NextState == Constant.State_Score) {
						// The pause background stays active under the rank list, and onRankBackClick
						// relies on that.
						Scene_2._self.inRank ();
						rankListPanel.SetActiveRecursively (true);
						rankListPanel.transform.localPosition = Vector3.zero;
				}
		}
		/// <summary>
		/// Same dispatch as OutPausePanel for the game-over screen, where State_Ready, set by
		/// onAgainClick, restarts the run instead of resuming.
		/// </summary>
		public void OutOverPanel ()
		{
				if (Player.NextState == Constant.State_Ready) {
						AgainClick ();
				} else if (Player.NextState == Constant.State_Main) {
						MainClick ();
				} else if (Player.NextState == Constant.State_Select) {
						SelectClick ();
				} else if (Player.NextState == Constant.State_Score) {
						// The game-over panel is only parked later, never deactivated, so
						// onRankBackClick can still see it as active.
						Scene_2._self.inRank ();
						rankListPanel.SetActiveRecursively (true);
						rankListPanel.transform.localPosition = Vector3.zero;
				}
		}
		void onRateClick ()
		{
				Adunion4Unity.Instance.showInterstitialAd ("gamegift");
		}

		void onMoreClick ()
		{
				Adunion4Unity.Instance.linkTo ("moregame");
		}
		/// <summary>
		/// Allowed only from pause or game over; the background flag picks which closing animation
		/// runs, and the switch to the select state happens in SelectClick.
		/// </summary>
		void onSelectClick ()
		{
				if (Player.gameState != Constant.State_Pause && Player.gameState != Constant.State_Gameover) {
						return;
				}
				if (pauseBG.active) {
						Scene_2._self.outPause ();
				} else if (gameOverBG.active) {
						Scene_2._self.outOver ();
				}
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Select;

		}
		void SelectClick ()
		{
				// Coins are saved only when leaving from the game-over screen, not from pause.
				if (gameOverBG.active) {
						Player.savePlayerCoin ();
				}
				Player.gameState = Constant.State_Select;
				// Level 0 loads with gameState left at State_Select; Player's state is static, so
				// it outlives the scene load.
				Application.LoadLevel (0);
		}
		void onMainClick ()
		{
				if (Player.gameState != Constant.State_Pause && Player.gameState != Constant.State_Gameover) {
						return;
				}
				if (pauseBG.active) {
						Scene_2._self.outPause ();
				} else if (gameOverBG.active) {
						Scene_2._self.outOver ();
				}
				// The background is still active here, so a finished run's coins are saved before
				// the transition; MainClick then loads level 0 without saving.
				if (gameOverBG.active) {
						Player.savePlayerCoin ();
				}
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Main;
		}

		void MainClick ()
		{
				Player.gameState = Constant.State_Main;
				Application.LoadLevel (0);
		}
		void OnGetGift ()
		{
				Adunion4Unity.Instance.showInterstitialAd ("gamegift");
		}
		void onRankBackClick ()
		{
				// Works only while the rank list is open, that is in State_Score as set by
				// ScoreClick.
				if (Player.gameState != Constant.State_Score) {
						return;
				}
				Player.gameState = Constant.State_Wait;
				// The pause or game-over background is still active under the rank list, and that
				// picks the screen to return to.
				if (instance.pauseBG.active) {
						Player.NextState = Constant.State_Pause;
				} else if (instance.gameOverPanel.active) {
						// gameOverPanel, not gameOverBG, is tested; gameOver activates that panel
						// and this class never deactivates it. If neither flag is set, NextState
						// keeps its previous value.
						Player.NextState = Constant.State_Gameover;
				}
				Scene_2._self.outRank ();
		}
		/// <summary>
		/// Parks the rank list and replays the opening animation of whichever screen lies beneath
		/// it, chosen by the same flags as onRankBackClick.
		/// </summary>
		void RankBackClick ()
		{
				rankListPanel.transform.localPosition = Vector3.left * 100000;
				rankBG.active = false;
				if (instance.pauseBG.active) {
						Scene_2._self.inPause ();
				} else if (instance.gameOverPanel.active) {
						Scene_2._self.inOver ();
				}
		}
		/// <summary>
		/// Unlike onSelectClick, the closing animation is chosen from gameState; the backgrounds
		/// are left active, which the return from the rank list depends on.
		/// </summary>
		void onScoreClick ()
		{
				if (Player.gameState != Constant.State_Pause && Player.gameState != Constant.State_Gameover) {
						return;
				}
				if (Player.gameState == Constant.State_Pause) {
						Scene_2._self.outPause ();
				} else if (Player.gameState == Constant.State_Gameover) {
						Scene_2._self.outOver ();
				}
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Score;
		}
		void ScoreClick ()
		{
				// State_Score is what onRankBackClick requires before it lets the player leave.
				Player.gameState = Constant.State_Score;
		}
		void onPauseClick ()
		{
				// Allowed only during normal play.
				if (Player.gameState != Constant.State_Normal) {
						return;
				}
				// The interstitial is requested before the life check, so it is requested even
				// when a run with no lives left is not paused.
				Adunion4Unity.Instance.showInterstitialAd ("gamepause");
				if (Player.life <= 0)
						return;
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Pause;
				// The panel is reactivated and brought to the origin, Scene_2 plays its opening,
				// and gamePause completes the pause through OutGamePanel.
				pausePanel.SetActiveRecursively (true);
				pausePanel.transform.localPosition = Vector3.zero;
				Scene_2._self.inPause ();
		}
		void gamePause ()
		{
				// Leaving State_Normal stops Update's HUD refresh until play resumes.
				Player.gameState = Constant.State_Pause;
		}
		void onResumeClick ()
		{
				// Escape also lands here while paused; the pause panel is hidden later, in
				// gameResume.
				if (Player.gameState != Constant.State_Pause) {
						return;
				}
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Normal;
				Scene_2._self.outPause ();
		}

		void gameResume ()
		{
				// Parks the panel upward, in the same spot Start uses.
				pausePanel.transform.localPosition = Vector3.up * 100000;
				pauseBG.active = false;
				Player.gameState = Constant.State_Normal;
		}
		void onSoundClick ()
		{
				if (Player.gameState != Constant.State_Normal) {
						return;
				}
				// Allowed only in normal play; the icons follow the flag, and All_Stop is called
				// whether sound was turned on or off.
				SoundsManager.isSoundPlay = !SoundsManager.isSoundPlay;
				if (SoundsManager.isSoundPlay) {
						music_on.active = true;
						music_off.active = false;
				} else if (!SoundsManager.isSoundPlay) {
						music_on.active = false;
						music_off.active = true;
				}
				SoundsManager.instance.All_Stop ();
		}
		void onAgainClick ()
		{
				// Resets the HUD for a new run while the game-over screen closes: gauges go to 0,
				// three life icons show and the labels are emptied. Player's own values are reset
				// only in AgainClick.
				if (Player.gameState != Constant.State_Gameover) {
						return;
				}
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Ready;
				Scene_2._self.outOver ();
				left_Fill.fillAmount = 0;
				right_Fill.fillAmount = 0;
				setLife (3);
				score_label.text = string.Empty;
				time_label.text = string.Empty;
				dis_label.text = string.Empty;
				coin_label.text = string.Empty;
				speed_label.text = string.Empty;
				music_on.active = SoundsManager.isSoundPlay;
				music_off.active = !SoundsManager.isSoundPlay;
		}

		void AgainClick ()
		{
				gameOverPanel.transform.localPosition = Vector3.left * 100000;
				gameOverBG.active = false;
				// Runs through OutOverPanel when NextState is State_Ready.
				Player.resetGame ();
		}
		void Update ()
		{
				// Escape is also Android's back key.
				if (Input.GetKeyDown (KeyCode.Escape)) {
						onEscClick ();
				}
				// The HUD is refreshed only in normal play while Player.isSleep is false; showIcon
				// below runs every frame regardless.
				if (Player.gameState == Constant.State_Normal && !Player.isSleep) {
						// showTime runs first so that str_time is current for the time label in
						// the same frame.
						showTime ();
						if (Input.touchCount > 0) {
								isTips = true;
						}
						touchTips.SetActiveRecursively (!isTips);
						// The gauge is the ratio times 100, plus a random jitter in [-1, 1] unless
						// invincible, and the fill divides it by 320. A ratio of 1.6 gives a gauge
						// near 160 and bars about half full; the speed label shows the rounded
						// gauge, jitter included.
						float gauge = Player.getRatio () * 100 + (Player.invincible ? 0 : Random.Range (-1.0f, 1.0f));
						float fill = gauge / 320f;
						left_Fill.fillAmount = fill;
						right_Fill.fillAmount = fill;
						setLife (Player.life);
						score_label.text = Player.getCurScore ().ToString ();
						time_label.text = str_time;
						dis_label.text = Player.distance.ToString ();
						coin_label.text = "x" + Player.coins;
						speed_label.text = Mathf.Round(gauge).ToString ();
						music_on.active = SoundsManager.isSoundPlay;
						music_off.active = !SoundsManager.isSoundPlay;
				}
				showIcon ();
		}

		public void onEscClick ()
		{
				// Escape toggles between pause and normal play; in any other state it does
				// nothing.
				if (Player.gameState == Constant.State_Pause) {
						onResumeClick ();
				} else if (Player.gameState == Constant.State_Normal) {
						onPauseClick ();
				}
		}
		public IEnumerator gameStart ()
		{
				// Must run through StartCoroutine. It plays the countdown sound and shows the
				// ready panel, then after 4.5 s reveals the HUD with the item icons and touch hint
				// hidden. gameTime is stamped with Time.time just before play becomes normal.
				SoundsManager.instance.Ready_321_Sound ();
				readyPanel.transform.localPosition = new Vector3 (0, 0, -10);
				readyBG.active = true;
				yield return new WaitForSeconds (4.5f);
				mainGamePanel.SetActiveRecursively (true);
				mainGamePanel.transform.localPosition = Vector3.zero;
				itemIcon1.SetActiveRecursively (false);
				itemIcon2.SetActiveRecursively (false);
				itemIcon3.SetActiveRecursively (false);
				touchTips.SetActiveRecursively (false);
				readyPanel.transform.localPosition = Vector3.left * 100000;
				readyBG.active = false;
				music_on.active = SoundsManager.isSoundPlay;
				music_off.active = !SoundsManager.isSoundPlay;
				Player.gameTime = Time.time;
				Player.gameState = Constant.State_Normal;
		}
		public void gameOver ()
		{
				// Opens the game-over screen. OnGameOver, not this method, sets State_Gameover,
				// which onAgainClick and the other game-over handlers require.
				Player.gameState = Constant.State_Wait;
				Player.NextState = Constant.State_Gameover;
				gameOverPanel.SetActiveRecursively (true);
				gameOverPanel.transform.localPosition = Vector3.zero;
				Scene_2._self.inOver ();
		}
		void OnGameOver ()
		{
				Player.gameState = Constant.State_Gameover;
				
		}
		/// <summary>
		/// Timers in (0, 15] show the icon. It is hidden during (13, 14] and [11, 12), which makes
		/// it blink. In normal play a nonzero timer outside that range hides the icon and is reset to 0.
		/// </summary>
		public void showIcon ()
		{
				float yinshenTime = 0;
				float xitieTime = 0;
				float jiasuTime = 0;
				// Outside normal play the local times stay 0, so the icons and timers are left as
				// they are until play resumes.
				if (Player.gameState == Constant.State_Normal) {
						yinshenTime = Player.powerupTime_yinshen;
						xitieTime = Player.powerupTime_xitie;
						jiasuTime = Player.powerupTime_jiasu;	
				}
				// For example, a timer of 13.5 falls in the hidden window and 12.5 is shown, while
				// 16 or -1 hides the icon and clears Player's timer.
				if (yinshenTime != 0) {
						if (yinshenTime > 0 && yinshenTime <= 15) {
								if ((yinshenTime > 14 && yinshenTime <= 15) || (yinshenTime >= 12 && yinshenTime <= 13) || (yinshenTime >= 0 && yinshenTime < 11)) {
										itemIcon1.SetActiveRecursively (true);
								} else {
										itemIcon1.SetActiveRecursively (false);
								}
						} else {			
								itemIcon1.SetActiveRecursively (false);
								Player.powerupTime_yinshen = 0;
						}
				}
				// The second timer drives itemIcon2 by the same rules, and the third drives
				// itemIcon3 below.
				if (xitieTime != 0) {
						if (xitieTime > 0 && xitieTime <= 15) {
								if ((xitieTime > 14 && xitieTime <= 15) || (xitieTime >= 12 && xitieTime <= 13) || (xitieTime >= 0 && xitieTime < 11)) {
										itemIcon2.SetActiveRecursively (true);
								} else {
										itemIcon2.SetActiveRecursively (false);
								}
						} else {
								itemIcon2.SetActiveRecursively (false);
								Player.powerupTime_xitie = 0;
						}
				}
				if (jiasuTime != 0) {
						if (jiasuTime > 0 && jiasuTime <= 15) {
								if ((jiasuTime > 14 && jiasuTime <= 15) || (jiasuTime >= 12 && jiasuTime <= 13) || (jiasuTime >= 0 && jiasuTime < 11)) {
										itemIcon3.SetActiveRecursively (true);
								} else {
										itemIcon3.SetActiveRecursively (false);
								}
						} else {			
								itemIcon3.SetActiveRecursively (false);
								Player.powerupTime_jiasu = 0;
						}
				}
		}
		public void showTime ()
		{
				// Truncates Player.time to whole seconds and pads each field to two digits; hours
				// are not wrapped. For example, 3725.9 gives 3725 s, hour 1, minutes 62 % 60 = 2
				// and seconds 5, so 01:02:05.
				int totalSeconds = (int)Player.time;
                string hour = string.Empty;
                if (totalSeconds / 3600 < 10) {
						hour = "0" + totalSeconds / 3600;
                } else {
						hour = string.Empty + totalSeconds / 3600;
                }
                string min = string.Empty;
                if (totalSeconds / 60 % 60 < 10) {
						min = "0" + totalSeconds / 60 % 60;
                } else {
						min = string.Empty + totalSeconds / 60 % 60;
                }
                string second = string.Empty;
                if (totalSeconds % 60 < 10) {
						second = "0" + totalSeconds % 60;
                } else {
						second = string.Empty + totalSeconds % 60;
                }
                str_time = hour + ":" + min + ":" + second;
        }
		
}
