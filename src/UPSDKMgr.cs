/*
 * Reports a rewarded ad as always ready, and runs each ad callback synchronously without showing
 * anything.
 */
using System;
using UnityEngine;

public class UPSDKMgr : MonoBehaviourSingleton<UPSDKMgr>
{
    public bool IsRewardReady
    {
        get
        {
            return true;
        }
    }

    private void Start()
    {

    }

    /// <summary>
    /// SDK初始化
    /// </summary>
    public void Init()
    {

    }

    public void showRewardAd(String cpCustomId, String eventName, String fbEventName, Action callback)
    {
        callback();
    }

    public void ShowInterstitialAd(string cpPlaceId, string fbEventName, Action callback)
    {
        callback();
    }
}
