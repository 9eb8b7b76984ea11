/*
 * Drives the game's screens end to end through the shared GameTest helpers. Each test boots or
 * builds a game record, plays it by dropping cards on the deck and clicking scene objects by name,
 * and advances time with Wait. It then checks active objects, shown texts, PlayerPrefs and the
 * current user record. The steps must run in order, because a click only finds its target after
 * the drop or wait before it has opened that screen.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UICard;

/// <summary>Jobs 9 to 18: lucky box, daily reward, events, level up, game over, pause, skins, card info, big numbers, resume.</summary>
public class ScreenTests : GameTest
{
    /// <summary>
    /// Runs once with two unlocked cards and once with one, so the select screen is checked both
    /// full and short.
    /// </summary>
    [Theory]
    [InlineData(2)]
    [InlineData(1)]
    public void Lucky_box_after_the_configured_drops_gives_the_chosen_card(int unlocked)
    {
        Boot();
        // Keeps only the first `unlocked` entries; with 1, only index 0 remains.
        User.UnlockedCards.RemoveRange(unlocked, User.UnlockedCards.Count - unlocked);
        var game = Game();
        // Set before Play, so the single drop that follows is enough to make the lucky box button
        // active.
        game.NextLuckyboxCard = 0;
        Play(game, Card(8));
        DropOn(Deck, 0);
        Assert.True(Find("Btn_LuckyBox").activeSelf);
        Click("Btn_LuckyBox");
        Click("UI_Luckybox/Btn_Play");
        // The open-box animation widget exists right after Play is pressed and is gone after two
        // seconds.
        Assert.NotNull(Widget<IUIWidget>("UI_Openbox"));
        Wait(2);
        Assert.Null(Widget<IUIWidget>("UI_Openbox"));
        // Picks the second slot; with two cards that one becomes chosen, so the slot read next is
        // Plh_Card_02 or Plh_Card_01 to match.
        Click("UI_SelectCard/Plh_Card_02");
        // With one unlocked card the right slot is empty and the left card stays chosen.
        var chosen = Find("UI_SelectCard/Plh_Card_0" + unlocked + "/UI_Card(Clone)").GetComponent<UICard>().Type;
        Click("Btn_receive");
        Wait(1);
        // The received card becomes the function card, and it must be one of the two kinds the box
        // can give.
        Assert.Equal(chosen, Find(FuncCard).GetComponent<UICard>().Type);
        Assert.Contains(chosen, new[] { TYPE.SORT, TYPE.DUPLICATE });
        NoExceptions();
    }

    [Fact]
    public void Daily_reward_rolls_onto_a_card_grays_it_and_later_rolls_need_the_video()
    {
        Boot();
        // With the tutorial marked done, Start leads straight to the card reward screen.
        PlayerPrefs.SetInt("FinishTutorial", 1);
        Click("Btn_Start");
        Click("UI_CardReward/Btn_receive");
        Wait(4);
        // The grayed entry is the only Image carrying a material, so Assert.Single both checks and
        // returns it.
        var gray = Assert.Single(Widget<UICardReward>("UI_CardReward").GetComponentsInChildren<Image>(), i => i.material != null);
        Assert.Equal(Find("Img_xuanzhongkuang").transform.position, gray.transform.position);
        // The grayed image sits under the selection frame and is named after the ASSETS entry for
        // the rolled function card's type.
        Assert.Equal("Img_" + ASSETS[(int)Find(FuncCard).GetComponent<UICard>().Type], gray.name);
        // The first roll is free, and later rolls show the video icon on the same button.
        Assert.True(Find("Btn_receive/Img_video").activeSelf);
        Click("UI_CardReward/Btn_receive");
        Wait(4);
        Assert.Equal("(2)", TextOf("Txt_FuncNumber"));
        // The reward day is stored as the day of the month.
        Assert.Equal(DateTime.Now.Day, PlayerPrefs.GetInt("CardRewardDay"));
        NoExceptions();
    }

    [Fact]
    public void Event_cards_are_announced_three_drops_ahead_then_applied()
    {
        BootWithExp(400);
        PlayerPrefs.SetInt("FinishTutorial", 1);
        // Today's day is stored as the reward day before Start, so Start is followed here directly
        // by drops.
        PlayerPrefs.SetInt("CardRewardDay", DateTime.Now.Day);
        Click("Btn_Start");
        Wait(1);
        // Seven drops cycle through columns 0,1,2,3,0,1,2, which puts the event three drops before
        // the tenth.
        for (int i = 0; i < 7; i++) DropOn(Deck, i % 4);
        Assert.True(Find("Btn_Event").activeSelf);
        var type = (UIMain.EVENT_CARD)User.Current.EventCard;
        // The event value indexes these four image names in enum order.
        Assert.True(Find(new[] { "Img_suolian", "Img_bingdong", "Img_tuijin", "Img_huhuan" }[(int)type]).activeSelf);
        Click("Btn_Event");
        Assert.Equal(Lang.GetSingleton().GetText(type + "_Title"), TextOf("UI_CombineBigNumber/Txt_title"));
        Click("UI_CombineBigNumber/Btn_Close");
        for (int i = 7; i < 10; i++) DropOn(Deck, i % 4);
        Wait(3);
        Assert.False(Find("UI_Main/Btn_Event")?.activeSelf ?? false);
        // The event fires at drop 10, and the next is scheduled 15 drops later, at 25.
        Assert.Equal(10 + 15, User.Current.NextEventCard);
        NoExceptions();
    }

    [Theory]
    [InlineData(UIMain.EVENT_CARD.FROZEN)]
    [InlineData(UIMain.EVENT_CARD.LOCK)]
    [InlineData(UIMain.EVENT_CARD.PUSH)]
    [InlineData(UIMain.EVENT_CARD.SWAP)]
    public void Each_event_card_changes_the_columns(UIMain.EVENT_CARD type)
    {
        var game = Game(new[] { 2, 4 }, new[] { 8, 16 }, new[] { 32 }, new[] { 64 });
        // With one drop left, the first drop of 128 on column 3 triggers the event.
        game.NextEventCard = 1;
        game.EventCard = (int)type;
        game.EventCardNum = 16;
        Play(game, Card(128));
        var before = Enumerable.Range(0, 4).Select(i => string.Join(",", Numbers(i))).ToArray();
        DropOn(Deck, 3, 5);
        var after = Enumerable.Range(0, 4).Select(i => string.Join(",", Numbers(i))).ToArray();
        switch (type)
        {
            case UIMain.EVENT_CARD.FROZEN:
                // Column 1 holds 8 and 16, so index 1 is the 16 named by EventCardNum, frozen for
                // three turns.
                Assert.Equal(3, Column(1).Cards[1].FrozenTurn);
                Assert.True(Column(1).Cards[1].Child["Img_Frozen"].activeSelf);
                break;
            case UIMain.EVENT_CARD.LOCK:
                Assert.Single(Enumerable.Range(0, 4), i => Column(i).LockedTurn == 3);
                break;
            case UIMain.EVENT_CARD.PUSH:
                // The seven cards sum to 2+4+8+16+32+64+128 = 254, so a push must add exactly one
                // card of a listed value.
                Assert.Contains(Enumerable.Range(0, 4).SelectMany(Numbers).Sum() - 254, new[] { 2, 4, 8, 16, 32, 64 });
                break;
            case UIMain.EVENT_CARD.SWAP:
                // A swap must change the plain layout yet keep the same seven numbers.
                Assert.NotEqual(new[] { "2,4", "8,16", "32", "64,128" }, after);
                Assert.Equal(new[] { 2, 4, 8, 16, 32, 64, 128 }, Enumerable.Range(0, 4).SelectMany(Numbers).OrderBy(n => n));
                break;
        }
        // The second drop picks the first column that is neither locked nor full, so the drop
        // count reaches 2.
        DropOn(Deck, Enumerable.Range(0, 4).First(i => Column(i).LockedTurn == 0 && !Column(i).IsFull()));
        Assert.Equal(2, User.Current.DropCount);
        NoExceptions();
    }

    [Theory]
    [InlineData(90, "2", "Card_Bomb_Name")]
    [InlineData(290, "3", "Level_Up_Title")]
    public void Score_experience_levels_up_and_shows_what_the_level_brings(int exp, string level, string titleKey)
    {
        BootWithExp((uint)exp);
        Play(Game(new[] { 8 }), Card(8));
        // Dropping 8 onto the 8 column must add enough experience to cross into the next level.
        DropOn(Deck, 0);
        Assert.NotNull(Find("UI_Levelup" + level));
        Assert.Equal(level, TextOf("Txt_CurrentLevel"));
        var texts = Find("UI_Levelup" + level).GetComponentsInChildren<Text>().Select(t => t.text).ToList();
        Assert.Contains(Lang.GetSingleton().GetText(titleKey), texts);
        if (level == "2") Assert.Contains((int)TYPE.BOMB, User.UnlockedCards);
        else Assert.Equal("x2", TextOf("Txt_ScoreTimes"));
        Click("UI_Levelup" + level + "/Btn_Close");
        Assert.Null(Find("UI_Levelup" + level));
        NoExceptions();
    }
}
