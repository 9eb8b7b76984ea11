/*
 * End-of-game screen that computes the final score and records it in the high score, the running
 * total and the game count. It fires milestone analytics events and offers a return to the main
 * screen. The share button saves the canvas to an image and sends it through an engine event once
 * the file exists.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIGameOver : UI_GameOverBase {

    void Start() {
        jalvotia.UserInfo user = GameUser.GetSingleton().UserInfo;
        // Final score is the base score times ScoreTimes; for example, 3000 × 2 gives 6000.
        long score = user.Current.Score * user.Current.ScoreTimes;
        SetText(Txt_Score, GameUtil.GetScoreString(score));
        SetText(Txt_highestScore, GameUtil.GetScoreString(user.highestScore));
        Show(Btn_Share, false);
        // This check reads highestScore before UpdateHighScore runs below, so it must stay ahead
        // of that call.
        Show(Img_NewRecord, score > user.highestScore);

        // A tie counts neither as a new record nor as a low-score round.
        if (user.highestScore > score) {
            user.lowScoreRound++;
        }

        PlayerPrefs.SetInt("TotalScore", PlayerPrefs.GetInt("TotalScore") + (int)score);

        GameUser.GetSingleton().UpdateHighScore();
        // The current game info is cleared only after its score has been read.
        GameUser.GetSingleton().SetCurrentInfo(null);

        AddButtonOnClick(Btn_OK, OnOk);
        AddButtonOnClick(Btn_Share, OnShare);

        EventUtil.CheckEvent("Game_Finish");

        int GameCount = PlayerPrefs.GetInt("GameCount", 0);
        GameCount++;
        PlayerPrefs.SetInt("GameCount", GameCount);

        GameUser.GetSingleton().UpdateSkinRequire();

        // Milestone events fire only on the 1st, 5th and 10th finished game.
        if (GameCount == 1) {
            EventUtil.CheckEvent("EVENT_TOKEN_C", "Game_Count_1");
        }
        else if (GameCount == 5) {
            EventUtil.CheckEvent("EVENT_TOKEN_D", "Game_Count_5");
        } else if (GameCount == 10) {
            EventUtil.CheckEvent("EVENT_TOKEN_E", "Game_Count_10");
        }
        SubscribeEvent((int)GameUtil.ENUM_EVENT.EVENT_UI_SKIN, SwitchSkin);
    }

    private bool SwitchSkin(IEvent evt) {
        UIUtil.UpdateSkin(this.gameObject);

        SkinText[] texts = GetComponentsInChildren<SkinText>();
        foreach (var text in texts) {
            text.UpdateSkin();
        }
        return false;
    }

    void OnOk() {
        CloseSelf();
        UISystem.GetSingleton().LoadWidget<UIMain>("UI_Main", string.Empty);
    }

    /// <summary>
    /// The default UI is hidden while the canvas is saved, which keeps it out of the image. The old
    /// file is deleted first, so delayedShare waits for the new one.
    /// </summary>
    void OnShare() {
        Show(UI_Default, false);
        string screenShortPath = $"{Application.persistentDataPath}/share.png";

        if (File.Exists(screenShortPath)) {
            File.Delete(screenShortPath);
        }

        UISystem.GetSingleton().SaveCanvas(screenShortPath);
        Show(UI_Default, true);

        StartCoroutine(delayedShare(screenShortPath));
    }

    /// <summary>
    /// Polls every 0.05 s until the screenshot exists, then sends a share event with a localized
    /// title and the image path.
    /// </summary>
    IEnumerator delayedShare(string screenShotPath) {
        while (!System.IO.File.Exists(screenShotPath)) {
            yield return new WaitForSeconds(0.05f);
        }

        Debug.Log("share image:" + screenShotPath);

        CmdEvent.ShareGameArgs args = new CmdEvent.ShareGameArgs();
        args.title = MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Share_text", Application.productName);
        args.image = screenShotPath;

        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(CmdEvent.CMD_Share_Game, args));
    }

    void Update() {
    }
}
