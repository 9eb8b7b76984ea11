/*
 * Handles the popup and purchase events subscribed in Start. ShowPopup passes the event's Content
 * text to UISystem.popup, and PurchaseIAP returns true without any other action.
 */
using UnityEngine;
using jalvotia;

public class UIObserver : IEventObserver
{
    // Use this for initialization
    void Start()
    {
        SubscribeEvent(CmdEvent.CMD_PopUp, ShowPopup);
        SubscribeEvent(CmdEvent.CMD_PurchaseIAP, PurchaseIAP);
    }

    bool ShowPopup(IEvent evt)
    {
        MonoBehaviourSingleton<UISystem>.GetSingleton().popup((evt.Args as CmdEvent.ShowPopupArgs).Content);
        return true;
    }


    bool PurchaseIAP(IEvent evt)
    {
      
        return true;
    }

    void OnApplicationPause(bool pauseStatus) {
    }


    void Update () 
    {
    }
}
