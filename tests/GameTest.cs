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
    bool booted;

    protected GameTest()
    {
        Debug.isDebugBuild = false;
        Application.systemLanguage = SystemLanguage.English;
        Fresh();
    }

    void Fresh()
    {
        World.Reset();
        Application.persistentDataPath = DataPath;
        Application.logMessageReceived += (condition, stack, type) => Logs.Add(type + ": " + condition);
    }

    /// <summary>Quits and starts the game again on the same data folder.</summary>
    protected void Restart(params string[] args)
    {
        Fresh();
        Boot(args);
    }

    /// <summary>A profile with this much experience, as the next start loads it.</summary>
    protected void BootWithExp(uint exp)
    {
        Boot();
        User.Exp = exp;
        MonoBehaviourSingleton<GameUser>.GetSingleton().SaveData();
        Restart();
    }

    public void Dispose()
    {
        World.Reset();
        Directory.Delete(DataPath, true);
    }

    /// <summary>The real start, then one frame so that the scene's Start methods run.</summary>
    protected void Boot(params string[] args)
    {
        booted = true;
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

    protected const string Deck = "Plh_Card1/UI_Card(Clone)";
    protected const string FuncCard = "Plh_FunCards/UI_Card(Clone)";

    protected static jalvotia.UserInfo.CardInfo Card(int number, UICard.TYPE type = UICard.TYPE.NUMBER, int sub = 0) =>
        new jalvotia.UserInfo.CardInfo { Number = number, Type = (int)type, SubNumber = sub };

    /// <summary>A saved game: up to four columns of numbers (an empty one holds the ORIGIN card), nothing scheduled.</summary>
    protected static jalvotia.UserInfo.GameInfo Game(params int[][] columns)
    {
        var info = new jalvotia.UserInfo.GameInfo { ScoreTimes = 1, RefreshCount = 2, UndoCount = 1, NextLuckyboxCard = 1000, NextSpecialCard = 1000, NextReturnCard = 1000 };
        for (int i = 0; i < 4; i++)
        {
            var board = new jalvotia.UserInfo.BoardInfo();
            var numbers = i < columns.Length ? columns[i] : new int[0];
            if (numbers.Length == 0) board.List.Add(Card(0, UICard.TYPE.ORIGIN));
            foreach (var n in numbers) board.List.Add(Card(n));
            info.Boards.Add(board);
        }
        return info;
    }

    /// <summary>Starts the saved game from the start screen, past the tutorial and the daily reward.</summary>
    protected void Play(jalvotia.UserInfo.GameInfo info, jalvotia.UserInfo.CardInfo deck, jalvotia.UserInfo.CardInfo next = null)
    {
        if (!booted) Boot();
        PlayerPrefs.SetInt("FinishTutorial", 1);
        PlayerPrefs.SetInt("CardRewardDay", DateTime.Now.Day);
        info.DeckCards.Add(deck);
        info.DeckCards.Add(next ?? Card(2));
        User.Current = info;
        MonoBehaviourSingleton<GameUser>.GetSingleton().SaveData();
        Click("Btn_Start");
        Wait(1);
    }

    protected static UIBoard Column(int i) => Find("Plh_Board" + i + "/UI_Board(Clone)").GetComponent<UIBoard>();
    protected static int[] Numbers(int i) => Column(i).Cards.Select(c => c.Number).ToArray();

    /// <summary>Drags a card onto the top card of a column and lets the merges play out.</summary>
    protected static void DropOn(string card, int column, float settle = 3)
    {
        Drag(card, Column(column).Cards.Last().transform.position);
        Wait(settle);
    }

    protected void NoExceptions() => Assert.DoesNotContain(Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
}
