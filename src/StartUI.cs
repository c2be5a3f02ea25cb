/*
 * Drives the main menu panels and the ad calls through Player.gameState. Each "on" click handler
 * checks for one state, switches to State_Wait (or State_Ready) and starts a Scene_1 transition.
 * The paired handler without the prefix then sets the final state and swaps the panels. LateUpdate
 * watches the state so that entering or leaving car selection swaps the welcome and select panels
 * and resets the car showcase.
 */
using UnityEngine;

public class StartUI : MonoBehaviour {

    public GameObject welcomePanel;

    public GameObject exitPanel;

    public GameObject scorePanel;

    public GameObject selectPanel;

    /// <summary>
    /// Set in Awake as a static handle to this menu.
    /// </summary>
    public static StartUI _self;

    /// <summary>
    /// Remembers which panel set is showing, so LateUpdate swaps panels once per state change
    /// rather than every frame.
    /// </summary>
    public bool IsMain = true;

    private void Awake()
    {
        _self = this;
        AssetsManager.getLocalConfig();
        Adunion4Unity.Instance.showInterstitialAd("gamestart");
        Adunion4Unity.Instance.showBannerAd(7);

    }

    void Start()
    {
        Main_music.instance_m.MainBg_sound();
    }

    void LateUpdate()
    {
        // On entering selection, the select panel and SelectCarUI are turned on and the display is
        // refreshed.
        if (IsMain && Player.gameState == Constant.State_Select)
        {
            IsMain = false;
            welcomePanel.SetActiveRecursively(false);
            selectPanel.SetActiveRecursively(true);
            this.transform.GetComponent<SelectCarUI>().enabled = true;
            SelectCarUI.instance.UpdateShow();
        }
        else if (!IsMain && Player.gameState == Constant.State_Main)
        {
            IsMain = true;
            welcomePanel.SetActiveRecursively(true);
            selectPanel.SetActiveRecursively(false);
            // On returning to the main state, the showcase is reset the same way SelectBackClick
            // does it: the current car's Animation is turned off, the index goes back to 1, and
            // the cars are moved again.
            GameObject.Find("CarShower").transform.FindChild("Car" + CarShower.selectedIndex).GetComponent<Animation>().enabled = false;
            CarShower.selectedIndex = 1;
            CarShower.instance.tweenCar();
        }
    }

    //=============================分隔符、积分榜
    private void onRankBackClick()
    {
        if (Player.gameState != Constant.State_Score)
        {
            return;
        }
        // State_Wait matches none of the click guards, so other buttons do nothing until the
        // paired handler sets a new state.
        Player.gameState = Constant.State_Wait;
        Scene_1._self.outScore();
    }

    private void RankBackClick()
    {
        welcomePanel.SetActiveRecursively(true);
        scorePanel.SetActiveRecursively(false);
        Player.gameState = Constant.State_Main;
    }

    private void onScoreClick() {
		if (Player.gameState != Constant.State_Main) {
			return;
		}
        Adunion4Unity.Instance.linkTo("gamescore");
        welcomePanel.SetActiveRecursively(false);
        scorePanel.SetActiveRecursively(true);
        Scene_1._self.inScore();
        // ScoreClick later sets State_Score, which lets onRankBackClick run.
        Player.gameState = Constant.State_Wait;
    }
    private void ScoreClick() 
    {
        Player.gameState = Constant.State_Score;
    }
    
    //=============================分隔符、游戏选择

    private void onPlayClick()
    {
        if (Player.gameState != Constant.State_Main)
        {
            return;
        }
        welcomePanel.SetActiveRecursively(false);
        selectPanel.SetActiveRecursively(true);
        SelectCarUI.instance.UpdateShow();
        // PlayClick later sets State_Select, and LateUpdate then handles the panel swap.
        Player.gameState = Constant.State_Wait;
        
    }
    private void PlayClick()
    {
        Player.gameState = Constant.State_Select;
    }

	private void showConfirmExit(){
		if (Player.gameState != Constant.State_Main) {
			return;
		}
        Adunion4Unity.Instance.showInterstitialAd("gameexit");
		// While in this state, only onCancelBtnClick brings the menu back to State_Main.
		Player.gameState = Constant.state_Exit;
        exitPanel.SetActiveRecursively(true);
	}

    private void OnShowGift()
    {
        Adunion4Unity.Instance.showInterstitialAd("gamegift");
        Debug.Log("GIFT");
    }

	//===============================分隔符、退出
	private void onExitClick(){
        // The banner and the ad object are closed before quitting.
        Adunion4Unity.Instance.closeBannerAd();
        Adunion4Unity.Instance.destroy();
		Application.Quit ();
		
	}
	private void onCancelBtnClick(){
		exitPanel.SetActiveRecursively (false);
		Player.gameState = Constant.State_Main;
	}

    private void onRateBtnClick()
    {
        Adunion4Unity.Instance.showInterstitialAd("gamegift");
    }

    private void onMoreGameClick()
    {
        Adunion4Unity.Instance.linkTo("moregame");
    }

    private void onGetFreeBtnClick()
    {
        Adunion4Unity.Instance.showInterstitialAd("gamegift");
    }

	//=======================================分隔符、游戏主页面
	private void onSelectBackClick(){
		if (Player.gameState != Constant.State_Select) {
			return;
		}
		Player.gameState = Constant.State_Wait;
		Scene_1._self.outSelect();
	}
	
	private void SelectBackClick(){
		welcomePanel.SetActiveRecursively(true);
		Player.gameState = Constant.State_Main;
        selectPanel.SetActiveRecursively(false);
		Scene_1._self.inSelect();
		GameObject.Find("CarShower").transform.FindChild("Car" + CarShower.selectedIndex).GetComponent<Animation>().enabled = false;
		CarShower.selectedIndex = 1;
		CarShower.instance.tweenCar();
	}
	private void onSelectPlayClick(){
		if (Player.gameState != Constant.State_Select) {
			return;
		}
		// State_Ready instead of State_Wait lets SelectOver tell a play request apart from going
		// back.
		Player.gameState = Constant.State_Ready;
		Scene_1._self.outSelect();
	}
	private void SelectPlayClick(){
        Main_music.instance_m.MainBg_sound_STOP();
        IsMain = true;
		Player.gameState = Constant.State_Ready;
		// Loads the scene at build index 1.
		Application.LoadLevel(1);
	}
	
	
	/// <summary>
	/// Finishes the select-out transition based on the state it was started with: Wait came from
	/// the back button and Ready came from play.
	/// </summary>
	private void SelectOver()
	{	
		if (Player.gameState == Constant.State_Wait) {
			SelectBackClick();
		} else if (Player.gameState == Constant.State_Ready) {
			SelectPlayClick();
		}
	}
}
