/*
 * Install sets up the game's singletons in a fixed order. Asset bundle data and language come
 * first, then GameConfig, which GameUser and DailyTaskMgr read, then the rest.
 */
using System.Xml.Serialization;
using renrivel;
using UnityEngine;
using jalvotia;

public class InitPlugin : IGamePlugin
{
    void Start()
    {
	}
	
    public override void Install()
    {
        NBAssetBundleManager.GetSingleton().PreprocessData();
        MonoBehaviourSingleton<Lang>.GetSingleton().Init();
		MonoBehaviourSingleton<GameConfig>.GetSingleton().Init();
        // Unity then reports only a single touch at a time.
        Input.multiTouchEnabled = false;

        // The Debugger singleton is requested only in debug builds.
        if (Debug.isDebugBuild)
            MonoBehaviourSingleton<Debugger>.GetSingleton();
        MonoBehaviourSingleton<GameUser>.GetSingleton().Init();
        MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().Init();
        MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().Init();
        MonoBehaviourSingleton<UISoundHandler>.GetSingleton();
    }


    public override void Uninstall()
    {
    }


    public override void Startup()
    {
    }


    public override void Shutdown()
    {
    }
}
