/*
 * Debug panel whose buttons act on the running game. It resets or swaps out the saved player,
 * fires event-card and function-card events through GameEngine, and shares a screenshot. Start
 * wires each button and fills the card dropdown from FUNC_CARDS. The event, card and reset
 * handlers close the panel once they have acted.
 */
using System.Collections.Generic;
using System.IO;
using jalvotia;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIDebug : UI_DebugBase
{
    /// <summary>
    /// Dropdown options are built from this array in order, so an option's index is its index here;
    /// reordering the array changes which card each option sends.
    /// </summary>
    private UICard.TYPE[] FUNC_CARDS = new UICard.TYPE[] {
        UICard.TYPE.DUPLICATE,
        UICard.TYPE.SORT,
        UICard.TYPE.ADD_PILE,
        UICard.TYPE.BOMB,
        UICard.TYPE.SUPER_BOMB,
        UICard.TYPE.PRINT,
        UICard.TYPE.UNDO,
        UICard.TYPE.RETURN,
        UICard.TYPE.TWINS,
        UICard.TYPE.NUMBER_UP,
        UICard.TYPE.SCORE_BONUS,
        UICard.TYPE.UPGRADE
    };

	// Use this for initialization
	void Start ()
	{
	    AddButtonOnClick(Btn_Close, CloseSelf);
	    AddButtonOnClick(Btn_ResetAccount, OnResetAccount);
	    AddButtonOnClick(Btn_GenCard, OnGenCard);
        AddButtonOnClick(Btn_Console, OnConsole);
	    AddButtonOnClick(Btn_Share, OnShare);
        AddButtonOnClick(Btn_Save, OnSave);
        AddButtonOnClick(Btn_Load, OnLoad);
	    AddButtonOnClick(Btn_PushEvent, OnPushEvent);
        AddButtonOnClick(Btn_SwapEvent, OnSwapEvent);


        Dropdown ctn = Child[Ctn_Cards].GetComponent<Dropdown>();
	    ctn.ClearOptions();
        List<string> data = new List<string>();
	    foreach (UICard.TYPE cardType in FUNC_CARDS)
	    {
	        data.Add(cardType.ToString());
	    }
	    ctn.AddOptions(data);
	    ctn.value = 0;
	}

    void OnSwapEvent()
    {
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(CmdEvent.CMD_Event_Card,
            new CmdEvent.EventCardArgs()
            {
                Type = UIMain.EVENT_CARD.SWAP
            }));
        CloseSelf();
    }

    void OnPushEvent()
    {
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(CmdEvent.CMD_Event_Card,
            new CmdEvent.EventCardArgs()
            {
                Type = UIMain.EVENT_CARD.PUSH
            }));
        CloseSelf();
    }

    void OnResetAccount()
    {
        // All PlayerPrefs, the in-memory UserInfo and user.bin are cleared before GameUser.Init
        // runs, so Init runs with no saved preferences, no user object and no user.bin.
        PlayerPrefs.DeleteAll();
        MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo = null;
        File.Delete(Application.persistentDataPath + "/user.bin");
        MonoBehaviourSingleton<GameUser>.GetSingleton().Init();
        CloseSelf();
    }

    void OnGenCard()
    {
        for (int i = 0; i < 1; i++)
        {
            CmdEvent.AddFuncCardArgs args = new CmdEvent.AddFuncCardArgs();
            // The dropdown value indexes FUNC_CARDS, so value 3 sends BOMB. The card only goes out
            // as a CMD_Randon_Result event and is not added to UserInfo.FuncCards here.
            args.Type = FUNC_CARDS[Child[Ctn_Cards].GetComponent<Dropdown>().value];
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(GameEngine.CMD_Randon_Result, args));
        }
        CloseSelf();
    }

    void OnConsole()
    {
        MonoBehaviourSingleton<UISystem>.GetSingleton().UpdateConsole();
    }

    void OnShare()
    {
        string path = Application.persistentDataPath + "/share.png";
        // The canvas is saved to share.png first, and that path then goes out with the localized
        // title in the share event.
        MonoBehaviourSingleton<UISystem>.GetSingleton().SaveCanvas(path);
	     
        CmdEvent.ShareGameArgs args = new CmdEvent.ShareGameArgs();
        args.title = MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Share_text", Application.productName);
        args.image = path;
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(CmdEvent.CMD_Share_Game, args));
    }

    void OnSave()
    {
        // Save and Load use user1.bin, a separate file from the user.bin that the reset handler
        // deletes.
        ProtobufHelper.SerializeToFile(Application.persistentDataPath + "/user1.bin", MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo);
        MonoBehaviourSingleton<UISystem>.GetSingleton().popup("save success");
    }

    void OnLoad()
    {
        if (File.Exists(Application.persistentDataPath + "/user1.bin"))
        {
            // Load does nothing if user1.bin is absent. Otherwise the loaded UserInfo replaces the
            // current one, and every widget is unloaded before UI_Main is loaded again.
            MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo = 
                ProtobufHelper.DeSerializeProto<jalvotia.UserInfo>(Application.persistentDataPath + "/user1.bin");
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIMain>("UI_Main");
        }
    }
    // Update is called once per frame
    void Update () 
    {
	}
}
