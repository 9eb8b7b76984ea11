/*
 * Plays through the core loop: the start screen, the tutorial, dropping deck cards onto columns by
 * index with DropOn, dragging to the pile, undo, and every function and deck special card. Games
 * are built with Game from column contents and started with Play, which takes the deck cards in
 * order. Results are read back from the on-screen columns with Numbers, from widget texts, and
 * from User.Current, the record of the running game.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static UICard;

/// <summary>Jobs 2 to 8: the start screen, the tutorial, play, 2048, return, undo, function cards.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void Start_screen_opens_the_main_game_and_the_skin_list()
    {
        Boot();
        // With FinishTutorial set, Start opens the main game directly; without it, Start opens the
        // tutorial, as the next test shows.
        PlayerPrefs.SetInt("FinishTutorial", 1);
        Click("Btn_Skin");
        Assert.NotNull(Widget<UISkin>("UI_Skin"));
        Click("UI_Skin/Btn_Close");
        Click("Btn_Start");
        Assert.NotNull(Widget<UIMain>("UI_Main"));
        Assert.Null(Widget<UIStart>("UI_Start"));
        NoExceptions();
    }

    [Fact]
    public void Tutorial_runs_its_script_and_finishing_it_reloads_the_main_screen()
    {
        Boot();
        Click("Btn_Start");
        // The tutorial follows a fixed script. Its first deck card is 8: the first 8 replaces
        // column 0's placeholder and the second merges it to 16. Waits let each step's animation
        // finish.
        Assert.Equal("How to Play", TextOf("UI_TutorialInfo/Txt_title"));
        Wait(1.5f);
        Click("Btn_Ok");
        Wait(1.5f);
        Assert.Equal(8, Find(Deck).GetComponent<UICard>().Number);
        DropOn(Deck, 0);
        DropOn(Deck, 0);
        Assert.Equal(new[] { 16 }, Numbers(0));
        DropOn(Deck, 0);
        DropOn(Deck, 1);
        // Dragging the deck card onto the card pile is the return step of the script.
        Drag(Deck, Find("Img_CardPile").transform.position);
        Wait(2);
        DropOn(Deck, 0, 4);
        // The lucky box grants a DUPLICATE function card.
        Click("Btn_LuckyBox");
        Assert.Equal(TYPE.DUPLICATE, Find(FuncCard).GetComponent<UICard>().Type);
        DropOn(Deck, 0);
        // The main widget is kept so the test can show it is replaced once the tutorial ends.
        var main = Widget<UIMain>("UI_Main");
        DropOn(FuncCard, 0, 4);
        // Using the function card is the last step. FinishTutorial is set then, and closing the
        // final box reloads the main screen with an empty board.
        Assert.True(PlayerPrefs.HasKey("FinishTutorial"));
        Wait(1);
        Click("UI_TutorialInfo/Btn_Ok");
        Assert.NotSame(main, Widget<UIMain>("UI_Main"));
        Assert.Equal(new[] { 0 }, Numbers(0));
        NoExceptions();
    }

    [Fact]
    public void Dropping_merges_chains_scores_refills_snaps_back_and_a_full_column_refuses()
    {
        // Column 0 holds 16, 8 and column 1 is full of alternating 2s and 4s; the deck is 8, then
        // 16.
        Play(Game(new[] { 16, 8 }, new[] { 2, 4, 2, 4, 2, 4, 2, 4 }), Card(8), Card(16));
        DropOn(Deck, 0);
        // 8 on 8 makes 16, which merges with the 16 below into 32, scored as 16 + 32 × 2 = 80.
        Assert.Equal(new[] { 32 }, Numbers(0));
        Assert.Equal(16 + 32 * 2, User.Current.Score);
        Assert.Equal("80", TextOf("Txt_CurrentScore"));
        Assert.Equal(16, Find(Deck).GetComponent<UICard>().Number);
        // The Plh_Card0 slot is refilled with a number from 2 to 64.
        Assert.Contains(Find("Plh_Card0/UI_Card(Clone)").GetComponent<UICard>().Number, new[] { 2, 4, 8, 16, 32, 64 });

        // 16 on a full column whose top is 4 is refused: the column keeps 8 cards and the deck
        // returns to Plh_Card1's position.
        DropOn(Deck, 1);
        Assert.Equal(8, Numbers(1).Length);
        Assert.Equal(Find("Plh_Card1").transform.position, Find(Deck).transform.position);

        // A drag to a point over no column also snaps back, and only the one accepted drop counts
        // toward DropCount.
        Drag(Deck, new Vector3(0, -100));
        Assert.Equal(Find("Plh_Card1").transform.position, Find(Deck).transform.position);
        Assert.Equal(1, User.Current.DropCount);
        NoExceptions();
    }

    [Fact]
    public void A_merge_to_2048_clears_the_card_and_adds_a_medal()
    {
        // 1024 on 1024 makes 2048. That shows the 2048 panel, clears the column once the panel
        // closes after three seconds, and adds one to twenty48Count.
        Play(Game(new[] { 1024 }), Card(1024));
        DropOn(Deck, 0, 1);
        Assert.NotNull(Widget<UITwenty48>("UI_Twenty48"));
        Wait(3);
        Assert.Null(Widget<UITwenty48>("UI_Twenty48"));
        Assert.Equal(new[] { 0 }, Numbers(0));
        Assert.Equal(1, User.twenty48Count);
        Assert.Equal("1", TextOf("Txt_yinji"));
        Click("Img_yinji");
        Assert.Contains("1", TextOf("UI_CombineBigNumber/Txt_content"));
        NoExceptions();
    }

    [Fact]
    public void Return_to_the_pile_is_free_once_then_needs_the_video_after_the_cooldown()
    {
        var game = Game();
        // HasReturned with NextReturnCard 0 puts the return behind the video: the video icon
        // shows, and a plain drag to the pile is refused.
        game.HasReturned = true;
        game.NextReturnCard = 0;
        game.CardPile.Add(16);
        Play(game, Card(8), Card(4));
        Assert.True(Find("Img_video").activeSelf);
        Drag(Deck, Find("Img_CardPile").transform.position);
        Assert.Equal(8, Find(Deck).GetComponent<UICard>().Number);
        Assert.True(Find("Plh_tutorial_return").activeSelf);

        // After the video the drag succeeds. The deck moves on to 4, and the pile's only card, 16,
        // fills Plh_Card0, leaving the pile empty.
        Click("Img_video");
        Drag(Deck, Find("Img_CardPile").transform.position);
        Wait(1);
        Assert.Equal(4, Find(Deck).GetComponent<UICard>().Number);
        Assert.Equal(16, Find("Plh_Card0/UI_Card(Clone)").GetComponent<UICard>().Number);
        Assert.Empty(User.Current.CardPile);
        Assert.True(User.Current.HasReturned);
        Assert.Equal("0", TextOf("Txt_cardPile"));

        // A further return is refused and the deck stays 4.
        Drag(Deck, Find("Img_CardPile").transform.position);
        Assert.Equal(4, Find(Deck).GetComponent<UICard>().Number);
        NoExceptions();
    }

    [Fact]
    public void Undo_restores_the_snapshot_once_free_then_through_the_video()
    {
        // The first undo brings back both column 0 and the deck card and leaves UndoCount at 0; a
        // second undo still restores the 8.
        Play(Game(new[] { 8 }), Card(8), Card(4));
        DropOn(Deck, 0);
        Assert.Equal(new[] { 16 }, Numbers(0));
        Click("Btn_Undo");
        Wait(1);
        Assert.Equal(new[] { 8 }, Numbers(0));
        Assert.Equal(8, Find(Deck).GetComponent<UICard>().Number);
        Assert.Equal(0, User.Current.UndoCount);

        DropOn(Deck, 0);
        Click("Btn_Undo");
        Wait(1);
        Assert.Equal(new[] { 8 }, Numbers(0));
        NoExceptions();
    }

    /// <summary>
    /// Each row gives a function card type, column 0 before, and column 0 after the card is dropped
    /// there. BOMB on 2, 4, 8, 16 removes the top two; SUPER_BOMB leaves only the 0 placeholder;
    /// UPGRADE doubles 2, 4 to 4, 8; RETURN takes the top 4 off.
    /// </summary>
    public static TheoryData<TYPE, int[], int[]> FunctionCards => new TheoryData<TYPE, int[], int[]>
    {
        { TYPE.SORT, new[] { 4, 8, 4, 8 }, new[] { 16, 8 } },
        { TYPE.DUPLICATE, new[] { 8 }, new[] { 16 } },
        { TYPE.BOMB, new[] { 2, 4, 8, 16 }, new[] { 2, 4 } },
        { TYPE.SUPER_BOMB, new[] { 2, 4, 8 }, new[] { 0 } },
        { TYPE.PRINT, new[] { 8, 4 }, new[] { 8, 2 } },
        { TYPE.RETURN, new[] { 8, 4 }, new[] { 8 } },
        { TYPE.UPGRADE, new[] { 2, 4 }, new[] { 4, 8 } },
    };

    [Theory]
    [MemberData(nameof(FunctionCards))]
    public void A_function_card_does_its_effect_when_dropped(TYPE type, int[] column, int[] after)
    {
        var game = Game(column);
        game.FuncCards.Add(Card(GetFuncCardNumber(type), type));
        // Deck cards of 64 and 32 match nothing in the column, so only the function card changes
        // it.
        Play(game, Card(64), Card(32));
        DropOn(FuncCard, 0, 5);
        Assert.Equal(after, Numbers(0));
        Assert.Empty(User.Current.FuncCards);
        // RETURN also makes the removed 4 the deck card.
        if (type == TYPE.RETURN) Assert.Equal(4, Find(Deck).GetComponent<UICard>().Number);
        NoExceptions();
    }

    [Fact]
    public void A_random_card_becomes_a_big_number()
    {
        var game = Game(new[] { 8 });
        game.FuncCards.Add(Card(0, TYPE.RANDOM));
        Play(game, Card(64));
        DropOn(FuncCard, 0);
        // RANDOM dropped on 8 adds a second card above it, somewhere from 128 to 1024.
        Assert.Contains(Numbers(0)[1], new[] { 128, 256, 512, 1024 });
    }

    [Theory]
    [InlineData(TYPE.REFRESH)]
    [InlineData(TYPE.UNDO)]
    [InlineData(TYPE.ADD_PILE)]
    [InlineData(TYPE.NUMBER_UP)]
    [InlineData(TYPE.SCORE_BONUS)]
    [InlineData(TYPE.TWINS)]
    public void A_deck_special_does_its_effect_when_it_merges(TYPE type)
    {
        // Column 0 holds 8 (4 for TWINS) and column 1 holds 8. The deck card is an 8 carrying the
        // special; TWINS gets sub 4, so it matches the 4 and makes 8.
        var game = Game(new[] { type == TYPE.TWINS ? 4 : 8 }, new[] { 8 });
        // Refresh and undo counts start at 0, so the asserted values come only from the special.
        game.RefreshCount = 0;
        game.UndoCount = 0;
        Play(game, Card(8, type, type == TYPE.TWINS ? 4 : 0));
        DropOn(Deck, 0, 4);
        var info = User.Current;
        switch (type)
        {
            case TYPE.REFRESH: Assert.Equal(2, info.RefreshCount); break;
            case TYPE.UNDO: Assert.Equal(1, info.UndoCount); break;
            case TYPE.ADD_PILE: DropOn(Deck, 2); Assert.Equal(4, User.Current.CardPile.Count); break;
            case TYPE.NUMBER_UP: Assert.Equal(new[] { 16 }, Numbers(1)); break;
            case TYPE.SCORE_BONUS: Assert.Equal(5, info.ScoreTimes); break;
            case TYPE.TWINS: Assert.Equal(new[] { 8 }, Numbers(0)); break;
        }
        NoExceptions();
    }

    [Fact]
    public void A_click_rotates_the_held_function_cards_and_they_are_saved()
    {
        var game = Game();
        game.FuncCards.Add(Card(0, TYPE.SORT));
        game.FuncCards.Add(Card(0, TYPE.BOMB));
        Play(game, Card(8));
        // The front function card object is kept; after a click it must be child 0 of
        // Plh_FunCards.
        var top = Find(FuncCard);
        Click(FuncCard);
        Wait(1);
        Assert.Same(top, Find("Plh_FunCards").transform.GetChild(0).gameObject);
        // A drop saves the game. Both held cards must appear in User.FuncCards, compared by sorted
        // type because the rotation changed their order.
        DropOn(Deck, 0);
        Assert.Equal(new[] { (int)TYPE.SORT, (int)TYPE.BOMB }, User.FuncCards.Select(c => c.Type).OrderBy(t => t));
        NoExceptions();
    }
}
