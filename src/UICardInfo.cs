/*
 * Card description popup that keeps a list of CardInfo snapshots and shows one live UICard for the
 * current entry, with left and right buttons cycling through the list. SetCardType or SetCards
 * must run before Start, which creates the card and sets title and text keys from UICard.NAMES.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICardInfo : UI_CardInfoBase {

    private int CurrentIndex;
    private UICard Card;

    private UICard.TYPE[] FUNC_CARDS = { UICard.TYPE.NUMBER, UICard.TYPE.DUPLICATE, UICard.TYPE.SORT, UICard.TYPE.ADD_PILE,
        UICard.TYPE.BOMB, UICard.TYPE.SUPER_BOMB, UICard.TYPE.PRINT, UICard.TYPE.UNDO, UICard.TYPE.RETURN};

    private List<jalvotia.UserInfo.CardInfo> Cards = new List<jalvotia.UserInfo.CardInfo>();

    /// <summary>
    /// CurrentIndex is left at its default 0, so Start shows this entry.
    /// </summary>
    public void SetCardType(UICard.TYPE type) {
        Show(Btn_left, false);
        Show(Btn_right, false);
        Cards.Add(new jalvotia.UserInfo.CardInfo { Type = (int)type });
    }

    /// <summary>
    /// With an empty list CurrentIndex becomes -1 and Start shows the prompt text instead of a
    /// card; arrows appear only with two or more entries.
    /// </summary>
    public void SetCards(List<UICard> cards) {
        cards.ForEach(c => { Cards.Add(c.GetCardInfo()); });
        CurrentIndex = cards.Count > 0 ? 0 : -1;
        Show(Btn_left, Cards.Count > 1);
        Show(Btn_right, Cards.Count > 1);
        Show(Plh_card, cards.Count > 0);
    }

    void Start() {
        AddButtonOnClick(Btn_Close, CloseSelf);
        AddButtonOnClick(Btn_left, OnLeft);
        AddButtonOnClick(Btn_right, OnRight);

        Show(Btn_receive, false);

        if (CurrentIndex >= 0) {
            Card = UIMain.GetOneCard(Child[Plh_card].transform, Cards[CurrentIndex]);
            int type = Cards[CurrentIndex].Type;
            SetText(Txt_title, "Card_" + UICard.NAMES[type] + "_Name");
            SetText(Txt_content, "Card_" + UICard.NAMES[type] + "_Tips");
        } else {
            SetText(Txt_title, "Prompt_Title");
            SetText(Txt_content, "Prompt_Tips");
        }
    }

    /// <summary>
    /// Adding Count - 1 before the modulo steps back without going negative; for example, index 0
    /// of 3 becomes 2.
    /// </summary>
    private void OnLeft() {
        CurrentIndex += Cards.Count - 1;
        CurrentIndex %= Cards.Count;
        UpdateType();
    }

    private void OnRight() {
        CurrentIndex++;
        CurrentIndex %= Cards.Count;
        UpdateType();
    }

    /// <summary>
    /// Reuses the card made in Start, rewriting its data and redrawing it.
    /// </summary>
    private void UpdateType() {
        int type = Cards[CurrentIndex].Type;
        SetText(Txt_title, "Card_" + UICard.NAMES[type] + "_Name");
        SetText(Txt_content, "Card_" + UICard.NAMES[type] + "_Tips");
        Card.Type = (UICard.TYPE)Cards[CurrentIndex].Type;
        Card.Number = Cards[CurrentIndex].Number;
        Card.SubNumber = Cards[CurrentIndex].SubNumber;
        Card.FrozenTurn = Cards[CurrentIndex].FrozenTurn;
        Card.UpdateCard();
        Card.Show("Img_Frozen", Card.FrozenTurn > 0);
    }

    void Update() {

    }

}
