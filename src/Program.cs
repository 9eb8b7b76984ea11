using System;
using UnityEngine;

/// <summary>
/// The start: does what the game's first scene did, then runs the stand-in's player loop on
/// standard input. Settings: --data DIR (user.bin and prefs), --assets DIR (the bundles),
/// --lang LANGUAGE (a SystemLanguage name), --debug (a debug build).
/// </summary>
public static class Program
{
    public static void Boot(params string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--data": Application.persistentDataPath = args[++i]; break;
                case "--assets": Application.streamingAssetsPath = args[++i]; break;
                case "--lang": Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[++i], true); break;
                case "--debug": Debug.isDebugBuild = true; break;
            }
        }

        GameObject scene = new GameObject("Scene");
        scene.AddComponent<UIObserver>();
        scene.AddComponent<GlobalObserver>();
        scene.AddComponent<ShareObserver>();
        scene.AddComponent<IAPObserver>();
        scene.AddComponent<SocialObserver>();
        scene.AddComponent<GameUserObserver>();

        ScriptableSingleton<GameEngine>.GetSingleton().InstallPlugin<InitPlugin>();
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIStart>("UI_Start");
    }

    public static int Main(string[] args)
    {
        Host.Run(Console.In, Console.Out, () => Boot(args));
        return 0;
    }
}
