/*
 * Drives the menu flows through the GameTest helpers. A game is built with Game and started with
 * Play, buttons are pressed by name with Click, and Wait advances time before widgets, PlayerPrefs
 * keys and the User record are asserted. Each test follows one flow from end to end: game over,
 * the pause panel, skins, card info, the big-number notice, and resuming a saved game. Most tests
 * finish by calling NoExceptions.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UICard;

/// <summary>Jobs 13 to 18: game over, pause, skins, card info, big numbers, resume.</summary>
public class MenuTests : GameTest
{
    /// <summary>
    /// Alternating 2s and 4s never merge, so this is a full column of eight cards with 4 on top. A
    /// deck card of 8 matches none of four such columns.
    /// </summary>
    static readonly int[] Full = { 2, 4, 2, 4, 2, 4, 2, 4 };

    [Fact]
    public void Game_over_when_no_column_takes_the_deck_card_shows_score_and_best_and_starts_anew()
    {
        var game = Game(Full, Full, Full, Full);
        // A score of 2000 against a stored best of 0 is what shows the new-record image and fills
        // TotalScore and highestScore after a single game.
        game.Score = 2000;
        Play(game, Card(8));
        // The wait lets the game-over sequence run: the broken sound is logged and the main screen
        // is unloaded before the game-over panel is read.
        Wait(6);
        Assert.Contains(Logs, l => l.EndsWith("AudioSource.Play: broken"));
        Assert.Null(Widget<UIMain>("UI_Main"));
        Assert.Equal("2000", TextOf("UI_GameOver/Txt_Score"));
        // The panel still shows the best score from before this game, 0, while User.highestScore
        // below already holds 2000.
        Assert.Equal("0", TextOf("UI_GameOver/Txt_highestScore"));
        Assert.True(Find("Img_NewRecord").activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("GameCount"));
        Assert.Equal(2000, PlayerPrefs.GetInt("TotalScore"));
        Assert.Equal(2000, User.highestScore);
        Assert.True(PlayerPrefs.HasKey("Score_1000"));
        // The finished game is removed from the profile, so there is no saved game to resume.
        Assert.Null(User.Current);
        Click("Btn_OK");
        // Pressing OK starts a fresh game whose column 0 holds only the 0 placeholder.
        Assert.Equal(new[] { 0 }, Numbers(0));
        NoExceptions();
    }

    /// <summary>
    /// Bare observer component used only to subscribe to the two purchase events.
    /// </summary>
    class Listener : IEventObserver { }

    [Fact]
    public void Pause_panel_controls_settings_sound_purchases_sign_in_restart_and_skins()
    {
        Play(Game(new[] { 8 }), Card(4));
        int purchases = 0;
        var listener = new GameObject("listener").AddComponent<Listener>();
        // Each handler counts one event and returns true, because the count is at least 1 after
        // the increment, which marks the event handled.
        listener.SubscribeEvent((int)GameUtil.ENUM_EVENT.PURCHASE_NON_CONSUMABLE, e => ++purchases > 0);
        listener.SubscribeEvent((int)GameUtil.ENUM_EVENT.PURCHASE_RESTORE, e => ++purchases > 0);

        Click("Btn_pause");
        Click("Btn_Setting");
        Click("Btn_sound");
        Assert.Equal(0, PlayerPrefs.GetInt("GameSound"));
        Assert.True(Find("Img_sound").activeSelf);
        Click("Btn_noads");
        Click("Btn_restore");
        // The no-ads and restore buttons each raise one purchase event, yet the non-consumable
        // product key is still absent from PlayerPrefs.
        Assert.Equal(2, purchases);
        Assert.False(PlayerPrefs.HasKey(IAPObserver.kProductIDNonConsumable));
        Click("Btn_Gamecenter");
        // Sign-in is expected to fail with only a log line and no exception.
        Assert.Contains(Logs, l => l.Contains("sign-in refused"));
        Click("Btn_Play");
        Assert.Null(Widget<UIPause>("UI_Pause"));

        Click("Btn_pause");
        Click("Btn_Skin");
        Assert.NotNull(Widget<UISkin>("UI_Skin"));
        // Closing the skin list goes back to the pause panel, which stays open underneath.
        Click("UI_Skin/Btn_Close");
        Assert.NotNull(Widget<UIPause>("UI_Pause"));
        Click("Btn_restart");
        Assert.Equal(Lang.GetSingleton().GetText("Restart_Tips"), TextOf("UI_YesNo/Txt_content"));
        // Confirming the restart prompt ends the current game through the game-over panel.
        Click("Btn_On");
        Assert.NotNull(Widget<UIGameOver>("UI_GameOver"));
        NoExceptions();
    }

    [Fact]
    public void Skin_list_counts_unlocked_skins_shows_progress_and_unlocks_on_a_crossed_requirement()
    {
        Boot();
        Click("Btn_Skin");
        Wait(1);
        // At boot only Classic is unlocked out of four skins.
        Assert.Equal("1/4", TextOf("Txt_unlock"));
        // The four skin items must sit at four different heights.
        Assert.Equal(4, Enumerable.Range(1, 4).Select(i => Find("UI_itemSkin(Clone)#" + i).transform.position.y).Distinct().Count());
        Click("Img_1#1"); // Ocean, the first locked one
        // Ocean needs three games and none have been played, so its progress reads 0/3 and the bar
        // is empty.
        Assert.Equal("0/3", TextOf("UI_SkinInfo/Txt_unlock"));
        Assert.Equal(0f, Find("Img_jindutiao").GetComponent<Image>().fillAmount);
        Click("UI_SkinInfo/Btn_Close");

        // Setting GameCount to 3 meets Ocean's requirement; UpdateSkinRequire notices the crossing
        // and opens UI_UnlockSkin.
        PlayerPrefs.SetInt("GameCount", 3);
        MonoBehaviourSingleton<GameUser>.GetSingleton().UpdateSkinRequire();
        Assert.Equal("3/3", TextOf("UI_UnlockSkin/Txt_unlock"));
        // Continuing from the unlock panel applies the new skin: the theme becomes Ocean and
        // User.Skin becomes 2.
        Click("Btn_jixu");
        Assert.Equal("Ocean", MonoBehaviourSingleton<UISystem>.GetSingleton().UITheme);
        Assert.Equal(2, User.Skin);
        NoExceptions();
    }

    [Fact]
    public void An_unlocked_skin_switches_the_theme_and_is_saved()
    {
        // With --debug every skin counts as unlocked, hence 4/4.
        Boot("--debug");
        Click("Btn_Skin");
        Assert.Equal("4/4", TextOf("Txt_unlock"));
        Click("Img_2#4");
        Assert.Equal("Night", MonoBehaviourSingleton<UISystem>.GetSingleton().UITheme);
        // After Restart the chosen skin must still be 4, with the name Night.
        Restart();
        Assert.Equal(4, User.Skin);
        Assert.Equal("Night", MonoBehaviourSingleton<GameUser>.GetSingleton().Skin);
    }

    [Fact]
    public void Card_info_pages_through_held_cards_and_a_new_card_type_shows_its_box_once()
    {
        var game = Game();
        // Two held function cards give the info panel something to page between.
        game.FuncCards.Add(Card(0, TYPE.SORT));
        game.FuncCards.Add(Card(0, TYPE.BOMB));
        Play(game, Card(8));
        Click("Btn_info");
        Assert.Equal("Sort", TextOf("UI_CardInfo/Txt_title"));
        Click("Btn_right");
        Assert.Equal("Bomb", TextOf("UI_CardInfo/Txt_title"));
        Click("Btn_left");
        Assert.Equal("Sort", TextOf("UI_CardInfo/Txt_title"));
        Click("UI_CardInfo/Btn_Close");

        // Sends a PRINT grant straight to the engine as a result event; the first PRINT seen opens
        // its info box.
        var grant = new IEvent(GameEngine.CMD_Randon_Result, new CmdEvent.AddFuncCardArgs { Type = TYPE.PRINT });
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(grant);
        Wait(0.1f);
        Assert.Equal(Lang.GetSingleton().GetText("Card_Printcard_Name"), TextOf("UI_CardInfo/Txt_title"));
        Click("UI_CardInfo/Btn_Close");
        // A second PRINT grant opens no box. The held count is 4: the two starting cards plus the
        // two grants.
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(grant);
        Wait(0.1f);
        Assert.Null(Widget<UICardInfo>("UI_CardInfo"));
        Assert.Equal("(4)", TextOf("Txt_FuncNumber"));
        NoExceptions();
    }

    [Fact]
    public void The_first_merge_to_a_big_number_shows_its_notice_once()
    {
        // Two columns of 64 and two deck cards of 64, so each drop makes 128.
        Play(Game(new[] { 64 }, new[] { 64 }), Card(64), Card(64));
        DropOn(Deck, 0);
        Assert.Contains("128", TextOf("UI_CombineBigNumber_128/Txt_title"));
        Click("UI_CombineBigNumber_128/Btn_Close");
        // The second 128 shows no notice because Combine128 is already recorded.
        DropOn(Deck, 1);
        Assert.Null(Find("UI_CombineBigNumber_128"));
        Assert.True(PlayerPrefs.HasKey("Combine128"));
        NoExceptions();
    }

    [Fact]
    public void Quitting_and_starting_again_restores_the_saved_game()
    {
        var game = Game(new[] { 16, 8 }, new[] { 4 });
        game.FuncCards.Add(Card(0, TYPE.BOMB));
        game.CardPile.AddRange(new[] { 64, 4, 2, 16 });
        // 8 on 16, 8 merges to 16 and then 32, scoring 16 + 32 × 2 = 80. The 32 then lands on
        // column 1's 4 without merging.
        Play(game, Card(8), Card(32));
        DropOn(Deck, 0);
        DropOn(Deck, 1);
        var columns = Enumerable.Range(0, 4).Select(Numbers).ToList();
        // Columns and the deck number are captured before Restart so they can be compared with the
        // resumed game.
        var deck = Find(Deck).GetComponent<UICard>().Number;

        Restart();
        // After a restart, Start resumes the saved game rather than beginning a new one.
        Click("Btn_Start");
        Wait(1);
        Assert.Equal(columns, Enumerable.Range(0, 4).Select(Numbers).ToList());
        Assert.Equal(deck, Find(Deck).GetComponent<UICard>().Number);
        Assert.Equal(TYPE.BOMB, Find(FuncCard).GetComponent<UICard>().Type);
        Assert.Equal("80", TextOf("Txt_CurrentScore"));
        Assert.Equal(2, User.Current.DropCount);
        DropOn(Deck, 2); // the next card comes from the saved pile
        Assert.Equal(2, Find("Plh_Card0/UI_Card(Clone)").GetComponent<UICard>().Number);
        Assert.Equal(new[] { 16 }, User.Current.CardPile);
        NoExceptions();
    }
}
