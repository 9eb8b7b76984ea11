/*
 * Subscribes to CMD_Share_Game in Start; the Share handler only writes a log line and returns
 * true.
 */
using jalvotia;
using renrivel;
using UnityEngine;
using System;
using Object = UnityEngine.Object;

public class ShareObserver : IEventObserver
{
    // Use this for initialization
    void Start()
    {
        SubscribeEvent(CmdEvent.CMD_Share_Game, Share);
    }

    bool Share(IEvent evt)
    {
        Debug.Log("未实现");
        return true;
    }
}
