/*
 * Level-up popup. When the new level unlocks cards or specials, it shows the first unlocked card.
 * Otherwise it shows the score multiplier change from the previous level and names the next level
 * that unlocks something.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UILevelup : UI_LevelupBase {

    void Start() {
        AddButtonOnClick(Btn_Close, OnClose);
        MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/2048");
    }

    void Update() {
    }

    override public bool IsShowByQueue() {
        return true;
    }

    public void SetPlayerLevel(renrivel.GameConfigPlayerLevel level) {

        // Regular unlocks take priority, and specials are used only when the level has none;
        // Txt_tips shows only for regular unlocks.
        List<int> unlockCards = level.unlockCards.Count > 0 ? level.unlockCards : level.unlockSpecials;
        if (unlockCards.Count > 0) {
            Show(Plh_CardPile, false);
            SetText(Txt_title, "Level_Up_Tips3");
            Show(Txt_tips, level.unlockCards.Count > 0);
            SetText(Txt_cardName, "Card_" + UICard.NAMES[unlockCards[0]] + "_Name");
            SetText(Txt_cardDesc, "Card_" + UICard.NAMES[unlockCards[0]] + "_Tips");
            UIMain.GetOneCard(Child[Plh_Card].transform, 0, (UICard.TYPE)unlockCards[0], 0, 0);
        } else {
            Show(Plh_FuncCard, false);
            SetText(Txt_title, "Level_Up_Title");
            // Looks up the previous level by id level - 1, so that config entry has to exist.
            renrivel.GameConfigPlayerLevel curLevel = GameConfig.GetSingleton().GetLevelById(level.level - 1);
            SetText(Txt_desc, MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Level_Up_Tips1", "x" + level.scoreMultiple));
            SetText(Txt_preCount, $"x{curLevel.scoreMultiple}");
            SetText(Txt_nowCount, $"x{level.scoreMultiple}");

            renrivel.GameConfigPlayerLevel nextUnlock = null;
            int nextLevel = level.level + 1;
            // Scans upward until a level with any unlock is found or GetLevelById returns null;
            // for example, from level 3 it checks 4, 5 and onward.
            while (true) {
                nextUnlock = GameConfig.GetSingleton().GetLevelById(nextLevel++);
                if (nextUnlock == null) {
                    break;
                }
                if (nextUnlock.unlockCards.Count > 0 || nextUnlock.unlockSpecials.Count > 0) {
                    break;
                }
            }

            if (nextUnlock != null) {
                // Same priority as above: the first regular unlock, otherwise the first special.
                int unlock = nextUnlock.unlockCards.Count > 0 ? nextUnlock.unlockCards[0] : nextUnlock.unlockSpecials[0];
                string text = MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Level_Up_Tips2", nextUnlock.level.ToString(), MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Card_" + UICard.NAMES[unlock] + "_Name"));
                SetText(Txt_unlock, text);
            } else {
                Show(Txt_unlock, false);
            }
        }

    }

    private void OnClose() {
        CloseSelf();
    }
}
