using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh world and a fresh data folder, and drives the game through the
/// stand-in host as a player would.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "cards-test-" + Guid.NewGuid().ToString("N"));
    protected readonly List<string> Logs = new List<string>();

    protected GameTest()
    {
        World.Reset();
        Debug.isDebugBuild = false;
        Application.systemLanguage = SystemLanguage.English;
        Application.persistentDataPath = DataPath;
        Application.logMessageReceived += (condition, stack, type) => Logs.Add(type + ": " + condition);
    }

    public void Dispose()
    {
        World.Reset();
        Directory.Delete(DataPath, true);
    }

    /// <summary>The real start, then one frame so that the scene's Start methods run.</summary>
    protected void Boot(params string[] args)
    {
        Program.Boot(new[] { "--data", DataPath }.Concat(args).ToArray());
        World.Frame();
    }

    protected static GameObject Find(string path) => Host.Find(path);
    protected static void Click(string path) => Host.Click(Find(path) ?? throw new Exception("not on screen: " + path));
    protected static void Wait(float seconds) => World.Wait(seconds);
    protected static string TextOf(string path) => Find(path).GetComponent<Text>().text;
    protected static T Widget<T>(string key) where T : IUIWidget => MonoBehaviourSingleton<UISystem>.GetSingleton().getWidgetByKey<T>(key);
    protected static jalvotia.UserInfo User => MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo;

    /// <summary>Drags the card onto the object at target: the card follows the pointer 180 units higher.</summary>
    protected static void Drag(string card, Vector3 target)
    {
        Host.Press(Find(card) ?? throw new Exception("not on screen: " + card));
        Host.Move(target.x, target.y - 180);
        Host.Release();
    }

    protected static void Quiet() => Wait(3);

    protected void NoExceptions() => Assert.DoesNotContain(Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
}
