/*
 * Shows errors in message boxes. System error events display their code, and in debug builds each
 * logged exception shows its message and stack trace.
 */
using renrivel;
using UnityEngine;
using System;
using System.IO;
using jalvotia;

public class GlobalObserver : IEventObserver
{
    static Application.LogCallback ln;
    // Use this for initialization
    void Start()
    {
        SubscribeEvent(GameEngine.CMD_SystemError, OnSystemError);

        Application.logMessageReceived += HandleException;
    }

    protected bool OnSystemError(IEvent evt)
    {
        CmdEvent.ErrorEventArgs args = evt.Args as CmdEvent.ErrorEventArgs;
        MonoBehaviourSingleton<UISystem>.GetSingleton().Box(args.Code.ToString());
        return true;
    }


    private static void HandleException(string condition, string stackTrace, LogType type)
    {
        // Only exceptions count, and no box opens while a UIYesNo widget is present.
        if (type == LogType.Exception && Debug.isDebugBuild && !MonoBehaviourSingleton<UISystem>.GetSingleton().hasWidgetByClass<UIYesNo>())
        {
            MonoBehaviourSingleton<UISystem>.GetSingleton().Box(condition + "\n" + stackTrace);
        }
    }

}
