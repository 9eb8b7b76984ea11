/*
 * Offers up to two different random cards from the player's unlocked cards, with the left one
 * chosen by default. Tapping a card moves the selection mark and sets Current, and the receive
 * button closes the screen and sends NEWGAME_GET_FUNCARD carrying Current.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UISelectCard : UI_SelectCardBase
{
    UICard.TYPE LeftCard;
    UICard.TYPE RightCard;
    UICard.TYPE Current;
    

    // Use this for initialization
    void Start ()
    {
        AddButtonOnClick(Btn_receive, OnGet);
        AddButtonOnClick(Plh_Card_01, OnLeft);
        AddButtonOnClick(Plh_Card_02, OnRight);
        // Only the right mark is hidden, matching Current, which starts as the left card.
        Show(Img_Card_02_xz, false);        
        

        // A copy, so removing picked entries leaves the user's list untouched; it needs at least
        // one unlocked card, or types[0] is out of range.
        List<int> types = new List<int>(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.UnlockedCards);        
        int index = GameUtil.Random.Next(types.Count);         
        // The left card is also the default choice, so receiving without a tap gives the left
        // card.
        Current = LeftCard = (UICard.TYPE)types[index];        
        SetText(Txt_Plh_Card_01, "Card_" + UICard.NAMES[(int)LeftCard] + "_Tips");
        UIMain.GetOneCard(Child[Plh_Card_01].transform, 0, (UICard.TYPE)types[index], 0, 0);
        // Removing the pick keeps the right card from repeating the same entry.
        types.RemoveAt(index);

        // With a single unlocked card the right slot stays unfilled, and RightCard keeps its
        // default value.
        if(types.Count > 0)
        {
            index = GameUtil.Random.Next(types.Count);            
            RightCard = (UICard.TYPE)types[index];
            SetText(Txt_Plh_Card_02, "Card_" + UICard.NAMES[(int)RightCard] + "_Tips");
            UIMain.GetOneCard(Child[Plh_Card_02].transform, 0, (UICard.TYPE)types[index], 0, 0);
            types.RemoveAt(index);
        }
    }
	

	private void Update () {
	
	}
    private void OnGet()
    {
        CloseSelf();
        // Current is read when the button is pressed, so it is the last card tapped.
        CmdEvent.AddFuncCardArgs e = new CmdEvent.AddFuncCardArgs
        {
            Type = Current,            
        };

        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.NEWGAME_GET_FUNCARD, e));
    }
    private void OnLeft()
    {
        Show(Img_Card_01_xz, true);
        Show(Img_Card_02_xz, false);
        Current = LeftCard;
    }
    private void OnRight()
    {
        // An empty right slot (a single unlocked card) offers nothing to choose.
        if (RightCard == UICard.TYPE.ORIGIN) return;
        Show(Img_Card_01_xz, false);
        Show(Img_Card_02_xz, true);
        Current = RightCard;
    }
}
