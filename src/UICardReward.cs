/*
 * Runs a daily reward roulette. A highlight frame runs across six card images, speeding up for two
 * seconds and slowing for one, and the card it stops on is granted through a GameEngine event. The
 * first spin needs no ad. After it IsVideo is set, so later spins go through a rewarded ad. Each
 * granted card is greyed and removed from both parallel lists, so it cannot be drawn again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class UICardReward : UI_CardRewardBase {

    private bool IsVideo;

    private bool IsRolling;

    /// <summary>
    /// CARDS and CARD_TYPES are parallel: the image at an index shows the type at the same index.
    /// </summary>
    private List<string> CARDS = new List<string> { "Img_CardPrint", "Img_CardDuplicate", "Img_CardUpgrade", "Img_CardReturn",
        "Img_CardSuperBomb", "Img_CardSort" };
    private List<UICard.TYPE> CARD_TYPES = new List<UICard.TYPE> { UICard.TYPE.PRINT, UICard.TYPE.DUPLICATE,
        UICard.TYPE.UPGRADE, UICard.TYPE.RETURN, UICard.TYPE.SUPER_BOMB, UICard.TYPE.SORT };

    void Start() {
        AddButtonOnClick(Btn_Close, CloseSelf);
        AddButtonOnClick(Btn_receive, OnClickGet);
        Show(Btn_Close, false);
        Show(Img_video, false);
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Presses are ignored while a spin runs; the day of the month is stored under CardRewardDay
    /// before spinning.
    /// </summary>
    void OnClickGet() {
        if (IsRolling) {
            return;
        }

        PlayerPrefs.SetInt("CardRewardDay", DateTime.Now.Day);

        if (IsVideo) {
            EventUtil.CheckEvent("Daily_gift_Check");
            // A video spin starts only in the ad's completion callback, which also hides the
            // receive controls.
            MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("Withdraw", "EVENT_TOKEN_A", "Daily_gift_Click", () => {
                Show(Img_receive, false);
                Show(Btn_receive, false);
                StartCoroutine(Rolling());
            });
        } else {
            EventUtil.CheckEvent("Daily_gift_Get");
            StartCoroutine(Rolling());
        }
    }

    /// <summary>
    /// Phase one accelerates at 10 for 2 s, reaching speed 20 at position 20. Phase two decelerates
    /// at 20 for 1 s after a random extra speed of 0 to 5, ending near position 30 to 35. The
    /// integer position modulo the list size picks the highlighted image.
    /// </summary>
    IEnumerator Rolling() {
        IsRolling = true;
        float time = 0;
        float pos = 0;
        float spd = 0;
        float acc = 10;
        while (time < 2) {
            time += Time.deltaTime;
            spd += acc * Time.deltaTime;
            pos += spd * Time.deltaTime;
            Child[Img_xuanzhongkuang].transform.position = Child[CARDS[(int)pos % CARDS.Count]].transform.position;
            yield return null;
        }

        acc = -2 * acc;
        spd += UnityEngine.Random.value * 5;
        while (time < 3) {
            time += Time.deltaTime;
            spd += acc * Time.deltaTime;
            pos += spd * Time.deltaTime;
            Child[Img_xuanzhongkuang].transform.position = Child[CARDS[(int)pos % CARDS.Count]].transform.position;
            yield return null;
        }

        int index = (int)pos % CARDS.Count;
        UIUtil.setImageGray(Child[CARDS[index]].GetComponent<Image>(), true, 0.2f);
        UICard.TYPE Type = CARD_TYPES[index];
        CARDS.RemoveAt(index);
        // Removal is by value; the types have no repeats, so this matches the index removed from
        // CARDS.
        CARD_TYPES.Remove(Type);

        CmdEvent.AddFuncCardArgs args = new CmdEvent.AddFuncCardArgs() {
            Type = Type
        };
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(GameEngine.CMD_Randon_Result, args));
        IsRolling = false;
        Show(Img_video, true);
        Show(Btn_Close, true);
        IsVideo = true;
    }
}
