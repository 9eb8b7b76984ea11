/*
 * Lucky box prompt whose play button works only when a rewarded ad is ready. It closes the popup,
 * and after the ad completes it sends an engine event with no arguments; tapping the background
 * just closes it.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UILuckyBox : UI_LuckyboxBase {

    static System.Action mc;

    void Start() {
        AddButtonOnClick(Btn_bg, CloseSelf);
        AddButtonOnClick(Btn_Play, OnPlay);
    }

    private void OnPlay() {
        if (!MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady) return;

        CloseSelf();
        MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("Luckybox", "EVENT_TOKEN_B", "Gift_Click", () => {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-42200, null));
        });
    }

    void Update() {
    }
}
