using UnityEngine;

/// <summary>
/// Offer to revive through a rewarded ad, or fall through to a new game.
/// </summary>
public class UIRelive : UI_ReliveBase
{

    private void Start()
    {
        AddButtonOnClick(Txt_bottom, OnRestart);
        AddButtonOnClick(Btn_OK, OnRelive);
        // OnRestart also fires when the countdown animation finishes, so doing nothing counts as
        // declining.
        AnimateEvent animateEvent = GetComponent<AnimateEvent>() ?? this.gameObject.AddComponent<AnimateEvent>();
        animateEvent.onAnimateFinish = OnRestart;
    }
    private void OnRelive()
    {
        EventUtil.CheckEvent("CONTINUE_CHECK_EVENT_TOKEN", "Continue_Check");
        // The revive runs only in the reward callback, so closing the ad without the reward leaves
        // this screen open.
        MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("Continue","CONTINUE_REWARD_EVENT_TOKEN", "Continue_Click", delegate()
            {
                CloseSelf();
                ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.BLOCKLOGIC_RELIVE));
            });
        // The Animator is stopped so its finish event cannot start a restart while the ad is
        // showing.
        GetComponent<Animator>().enabled = false;
    }
    private void OnRestart()
    {
        if(PlayerPrefs.HasKey(IAPObserver.kProductIDNonConsumable))
        {
            CloseSelf();
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.NEWGAME_CONTINUE));
        }
        else
        {
            // Without the purchase, this screen is not closed here. Only the event from the ad
            // callback moves the game on; the Animator is stopped so its finish event cannot
            // restart a second time.
            GetComponent<Animator>().enabled = false;
            MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().ShowInterstitialAd(string.Empty, string.Empty, delegate()
        {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.NEWGAME_CONTINUE));
        });
        }
        
    }
	// Update is called once per frame
	void Update () {
	
	}
}
