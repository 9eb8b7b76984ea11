/*
 * Checks the engine-wide services through the same GameTest helpers. It covers the debug panel and
 * its tools, the popup and error boxes, language lookup, pooled sound playback, and view
 * components driven by skin, language and layout. The debug test is one long sequence whose steps
 * depend on each other: Load restores what Save wrote earlier, and the account reset comes before
 * the key and exception checks.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UICard;

/// <summary>Jobs 19 to 23: the debug build, messages, texts, sound and the view components.</summary>
public class SystemTests : GameTest
{
    [Fact]
    public void Debug_button_opens_the_debug_panel_whose_tools_work()
    {
        Play(Game(new[] { 2, 4 }, new[] { 8 }), Card(16));
        // Without the debug argument, the Gui call opens no debug panel.
        Host.Gui("Debug");
        Assert.Null(Widget<UIDebug>("UI_Debug"));
        Restart("--debug");
        Click("Btn_Start");
        Wait(1);

        Host.Gui("Debug");
        World.Frame();
        // The host command selects entry 3 in Ctn_Cards before generating, and that selection
        // yields a BOMB function card here.
        Host.Execute("select Ctn_Cards 3", TextWriter.Null);
        Click("Btn_GenCard");
        Assert.Equal(TYPE.BOMB, Find(FuncCard).GetComponent<UICard>().Type);

        Host.Gui("Debug");
        Click("Btn_Save");
        // Save writes user1.bin under DataPath and shows the localized success popup.
        Assert.True(File.Exists(Path.Combine(DataPath, "user1.bin")));
        Assert.Equal(Lang.GetSingleton().GetText("save success"), TextOf("UI_Popup/Text"));
        Debug.Log("a line for the console");
        Click("Btn_Console");
        Assert.Contains("a line for the console", TextOf("UI_Console/Txt_content"));
        // The second click closes the console that the first one opened.
        Click("Btn_Console");
        Click("Btn_Share");
        Assert.True(File.Exists(Path.Combine(DataPath, "share.png")));
        // Share writes share.png and logs a line containing the given text.
        Assert.Contains(Logs, l => l.Contains("未实现"));
        Click("Btn_PushEvent");
        Wait(3);
        // Before the push, the columns hold 2, 4 and 8, summing to 14, so exactly one card of a
        // listed value must have been added.
        Assert.Contains(Enumerable.Range(0, 4).SelectMany(Numbers).Sum() - 14, new[] { 2, 4, 8, 16, 32, 64 });

        Host.Gui("Debug");
        Click("Btn_Load");
        // Load brings column 0 back to the saved 2,4.
        Assert.Equal(new[] { 2, 4 }, Numbers(0));

        Host.Gui("Debug");
        Click("Btn_ResetAccount");
        Assert.False(PlayerPrefs.HasKey("FinishTutorial"));
        Assert.Null(User.Current);

        // With left Control held, S sets the time scale to 2, and two presses of D bring it to
        // 0.1, compared to three decimals.
        Host.Key("keydown", KeyCode.LeftControl);
        Host.Key("key", KeyCode.S);
        Assert.Equal(2f, Time.timeScale);
        Host.Key("key", KeyCode.D);
        Host.Key("key", KeyCode.D);
        Assert.Equal(0.1f, Time.timeScale, 3);

        // A logged exception surfaces its message in the yes/no box.
        Debug.LogException(new System.InvalidOperationException("boom"));
        Assert.Contains("boom", TextOf("UI_YesNo/Txt_content"));
    }

    [Fact]
    public void Popup_and_system_error_messages_show_their_boxes()
    {
        Boot();
        var engine = ScriptableSingleton<GameEngine>.GetSingleton();
        engine.SendEvent(new IEvent(CmdEvent.CMD_PopUp, new CmdEvent.ShowPopupArgs { Content = "Guide_Complete" }));
        Assert.Equal(Lang.GetSingleton().GetText("Guide_Complete"), TextOf("UI_Popup/Text"));
        // The popup closes on its own within 2.5 seconds.
        Wait(2.5f);
        Assert.Null(Widget<UIPopup>("UI_Popup"));
        engine.SendEvent(new IEvent(GameEngine.CMD_SystemError, new CmdEvent.ErrorEventArgs { Code = 404 }));
        // A system error shows only its code and only the On button, and On closes the box.
        Assert.Equal("404", TextOf("UI_YesNo/Txt_content"));
        Assert.False(Find("UI_YesNo/Btn_OFF")?.activeSelf ?? false);
        Click("UI_YesNo/Btn_On");
        Assert.Null(Widget<UIYesNo>("UI_YesNo"));
        NoExceptions();
    }

    [Fact]
    public void Shown_texts_come_from_Lang_in_the_system_language_with_english_fallback_and_replacements()
    {
        // Set before Boot so that Lang picks French.
        Application.systemLanguage = SystemLanguage.French;
        Boot();
        Assert.Equal("FRENCH", Lang.GetSingleton().CurrentLang);
        Click("Btn_Start");
        Assert.Equal(Lang.GetSingleton().GetText("tutorial_1"), TextOf("UI_TutorialInfo/Txt_title"));
        // Also guards against the key being shown raw when no text is found.
        Assert.NotEqual("tutorial_1", TextOf("UI_TutorialInfo/Txt_title"));
        Click("Img_lihe");
        // The lucky box text has its placeholder replaced by 3.
        Assert.Contains("3", TextOf("UI_Luckybox/Txt_content"));
        Assert.DoesNotContain("{0}", TextOf("UI_Luckybox/Txt_content"));
    }

    [Fact]
    public void Sounds_play_through_the_pool_and_not_at_all_when_sound_is_off()
    {
        Play(Game(new[] { 8 }), Card(8), Card(4));
        DropOn(Deck, 0);
        // One merging drop plays both the merge and the drop sound.
        Assert.Contains(Logs, l => l == "Log: AudioSource.Play: merge");
        Assert.Contains(Logs, l => l == "Log: AudioSource.Play: drop");
        int pool = MonoBehaviourSingleton<UISoundHandler>.GetSingleton().GetComponentsInChildren<AudioSource>().Length;
        DropOn(Deck, 1);
        // Another drop leaves the number of AudioSources unchanged, so the pool reuses its
        // sources.
        Assert.Equal(pool, MonoBehaviourSingleton<UISoundHandler>.GetSingleton().GetComponentsInChildren<AudioSource>().Length);
        PlayerPrefs.SetInt("GameSound", 0);
        // Cleared after sound is turned off, so only plays from the next drop are counted.
        Logs.Clear();
        DropOn(Deck, 2);
        Assert.DoesNotContain(Logs, l => l.Contains("AudioSource.Play"));
    }

    [Fact]
    public void View_components_apply_theme_language_alignment_and_animation_delays()
    {
        Boot();
        Assert.True(Find("Img_title_en").activeSelf);
        Assert.Null(Find("Img_title_cn"));
        User.Skin = 4;
        MonoBehaviourSingleton<GameUser>.GetSingleton().SaveData();
        Restart();
        // Skin 4 is saved, and after the restart it colors the start background 0x20,0x20,0x40.
        Assert.Equal(new Color(0x20 / 255f, 0x20 / 255f, 0x40 / 255f, 1), Find("UI_Start").GetComponent<Image>().color);

        Play(Game(), Card(8));
        var star = Find("Img_Star");
        var best = Find("Txt_HighestScore");
        // The star sits 30 units left of the best score text's left edge, which is its centre
        // minus half its preferred width.
        Assert.Equal(best.transform.localPosition.x - best.GetComponent<Text>().preferredWidth / 2 - 30, star.transform.localPosition.x, 3);
        var animator = star.GetComponent<Animator>();
        while (animator.enabled) World.Frame();
        Wait(1.9f);
        Assert.False(animator.enabled);
        Wait(0.2f);
        Assert.True(animator.enabled);

        Click("Btn_pause");
        // Pause, restart and confirm lead to the game over screen, whose score text must be 48 pt
        // in the 0xFFCC00 color.
        Click("Btn_restart");
        Click("Btn_On");
        var score = Find("UI_GameOver/Txt_Score");
        Assert.Equal(new Color(1, 0xCC / 255f, 0, 1), score.GetComponent<Text>().color);
        Assert.Equal(48, score.GetComponent<Text>().fontSize);
        NoExceptions();
    }
}
