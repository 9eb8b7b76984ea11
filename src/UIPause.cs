/*
 * Drives the pause screen. Start wires every button, dims the no-ads button once the
 * non-consumable purchase key is stored, and shows the highest score and the sound-off icon. The
 * handlers resume play, toggle the settings panel, confirm a restart, open the leaderboard or the
 * skin list, flip the sound setting, and send purchase or restore events to GameEngine. A restart
 * goes straight to the game-over screen for purchasers, and only after an interstitial ad for
 * everyone else.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPause : UI_PauseBase
{
    /// <summary>
    /// Starts false, so the first settings click plays the Show trigger and the next plays Hide.
    /// </summary>
    private bool IsShowSetting = false;

    private void Start()
    {
        AddButtonOnClick(Btn_Play, OnClickPlay);
        AddButtonOnClick(Btn_Setting, OnClickSetting);
        AddButtonOnClick(Btn_restart, OnClickRestart);
        AddButtonOnClick(Btn_Gamecenter, OnClickGameCenter);
        AddButtonOnClick(Btn_sound, OnClickSound);
        AddButtonOnClick(Btn_noads, OnClickNoads);
        AddButtonOnClick(Btn_restore, OnClickRestore);
        AddButtonOnClick(Btn_Skin, OnClickSkin);


        // The stored purchase key marks the no-ads purchase; the button is only made half
        // transparent, and it still responds to clicks.
        if(PlayerPrefs.HasKey(IAPObserver.kProductIDNonConsumable))
        {
            GetChildComponent<Image>(Btn_noads).color = new Color(1, 1, 1, 0.5f);
        }

        SetText(Txt_highestScore,GameUtil.GetScoreString(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore));
        // GameSound defaults to 1 (on), and the icon is shown only when the value is 0.
        Show(Img_sound, PlayerPrefs.GetInt("GameSound", 1) == 0);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
    public void SetScore(long score)
    {
        SetText(Txt_Score, GameUtil.GetScoreString(score));
    }
    private void OnClickPlay()
    {
        CloseSelf();
        // The pause screen closes first, then the main screen loads.
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIMain>("UI_Main", string.Empty);
    }
    private void OnClickSetting()
    {
        IsShowSetting = !IsShowSetting;
        Child[UI_Setting].GetComponent<Animator>().SetTrigger(IsShowSetting ? "Show" : "Hide");
    } 
    private void OnClickRestart()
    {
        // The callback receives true from the confirm button of the yes/no box; on cancel it does
        // nothing.
        MonoBehaviourSingleton<UISystem>.GetSingleton().BoxYesNo("Restart_Tips", "Restart_Cancel_Button", "Restart_OK_Button", delegate(bool bFlag, object args)
        {
            if (bFlag)
            {

                if(PlayerPrefs.HasKey(IAPObserver.kProductIDNonConsumable))
                {
                    // Unloading every widget first removes the pause screen and anything under it
                    // before game over loads.
                    MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
                    MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIGameOver>("UI_GameOver", string.Empty);
                   

                }
                else
                {
                                Debug.Log("UIPause.OnClickRestart: UPSDKMgr.GetSingleton().ShowInterstitialAd");
                                // The switch to game over happens only inside the ad callback,
                                // after the ad.
                                MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().ShowInterstitialAd("To_Restart", "To_Restart_Click", delegate()
                                    {
                                        Debug.Log("UIPause.OnClickRestart: UPSDKMgr.GetSingleton().ShowInterstitialAd callback");
                                        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
                                        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIGameOver>("UI_GameOver", string.Empty);
                                    });
                }
                
            }            
        }, string.Empty);        
    }
    private void OnClickGameCenter()
    {
        // When the player is not signed in, authentication runs first, and the leaderboard opens
        // only if it succeeds.
        if (Social.localUser.authenticated)
        {
            Social.Active.ShowLeaderboardUI();
        }
        else
        {
            Social.localUser.Authenticate(delegate(bool result)
            {
                if (result)
                {
                    Social.Active.ShowLeaderboardUI();
                }
            });
        }
    } 
    private void OnClickSound()
    {
        // b is the new state: a stored 1 (on) gives b = false, stores 0 and shows the sound-off
        // icon.
        bool b = !(PlayerPrefs.GetInt("GameSound", 1) == 1);
        PlayerPrefs.SetInt("GameSound", b ? 1 : 0);
        Show(Img_sound, !b);
    }
    private void OnClickNoads()
    {
        // The purchase is not made here; this only sends the event to whatever listens on
        // GameEngine.
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.PURCHASE_NON_CONSUMABLE));
    }
    private void OnClickRestore()
    {
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.PURCHASE_RESTORE));
    }
    private void OnClickSkin()
    {
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UISkin>("UI_Skin", string.Empty);
    }
}
