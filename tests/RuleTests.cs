/*
 * Exercises game rules directly instead of through clicks: column acceptance, merging, locking and
 * swapping on UIBoard; the number, list and zlib helpers in GameUtil; level and interval lookups
 * in GameConfig; experience, levels and skins in GameUser; text lookup in Lang; the plist reader;
 * event recording; two pathfinders and a heap queue; widget loading and queuing in UISystem; and
 * event dispatch in GameEngine. Classes needing a running game derive from GameTest and call Boot
 * first, while the pure helper tests build their inputs by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

public class BoardRuleTests : GameTest
{
    /// <summary>
    /// Boots, then loads one UI_Board under a fresh Columns object and adds the given numbers in
    /// order with AddCard's second argument false. With no numbers it adds the ORIGIN placeholder
    /// instead. World.Frame lets the board settle before the test reads it.
    /// </summary>
    UIBoard Board(params int[] numbers)
    {
        Boot();
        var board = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIBoard>("UI_Board", new GameObject("Columns").transform);
        if (numbers.Length == 0) board.AddOrigin();
        foreach (int n in numbers) board.AddCard(Card(board, n), false);
        World.Frame();
        return board;
    }

    /// <summary>
    /// Creates a card under the board's transform through UIMain.GetOneCard. sub is the number a
    /// TWINS card also matches, and a nonzero frozen stops the card combining.
    /// </summary>
    static UICard Card(UIBoard board, int number, UICard.TYPE type = UICard.TYPE.NUMBER, int sub = 0, int frozen = 0) =>
        UIMain.GetOneCard(board.transform, number, type, sub, frozen);

    /// <summary>
    /// Numbers in the order the cards were added, so the first is the bottom card and the last is
    /// the top one.
    /// </summary>
    static int[] Numbers(UIBoard board) => board.Cards.Select(c => c.Number).ToArray();

    [Fact]
    public void Empty_column_takes_plain_cards_but_refuses_cards_that_act_on_existing_ones()
    {
        var board = Board();

        // An empty column holds exactly one ORIGIN card.
        Assert.Equal(UICard.TYPE.ORIGIN, Assert.Single(board.Cards).Type);
        Assert.True(board.CanAdd(Card(board, 1024)));
        Assert.True(board.CanAdd(Card(board, 0, UICard.TYPE.RANDOM)));
        // Cards that act on cards already in a column are refused on an empty one; the type name
        // labels the failing case.
        foreach (var type in new[] { UICard.TYPE.DUPLICATE, UICard.TYPE.BOMB, UICard.TYPE.SUPER_BOMB, UICard.TYPE.PRINT, UICard.TYPE.RETURN, UICard.TYPE.UPGRADE, UICard.TYPE.SORT })
            Assert.False(board.CanAdd(Card(board, 2, type)), type.ToString());

        // The first real card replaces the placeholder.
        board.AddCard(Card(board, 8), false);
        World.Frame();
        Assert.Equal(new[] { 8 }, Numbers(board));
        Assert.DoesNotContain(board.Cards, c => c.Type == UICard.TYPE.ORIGIN);
    }

    [Fact]
    public void Sort_needs_three_cards_on_the_column()
    {
        // Two cards are too few for SORT; a third makes it acceptable.
        var board = Board(2, 4);
        Assert.False(board.CanAdd(Card(board, 0, UICard.TYPE.SORT)));

        board.AddCard(Card(board, 8), false);
        Assert.True(board.CanAdd(Card(board, 0, UICard.TYPE.SORT)));
    }

    [Fact]
    public void Full_column_refuses_a_card_that_does_not_match_the_top_one()
    {
        // Seven cards is not yet full, so even a 64 is accepted.
        var board = Board(2, 4, 2, 4, 2, 4, 2);
        Assert.True(board.CanAdd(Card(board, 64)));
        Assert.False(board.IsFull(Card(board, 64)));

        // The eighth card fills the column. From then on only a card equal to the top 4 is
        // accepted, and IsFull(card) answers whether that card would be refused.
        board.AddCard(Card(board, 4), false);
        Assert.Equal(8, board.Cards.Count);
        Assert.True(board.IsFull());
        Assert.False(board.CanAdd(Card(board, 64)));
        Assert.True(board.IsFull(Card(board, 64)));
        Assert.True(board.CanAdd(Card(board, 4)));
        Assert.False(board.IsFull(Card(board, 4)));
    }

    [Fact]
    public void Locked_column_refuses_every_card_until_its_turns_run_out()
    {
        var board = Board(4);
        // Lock sets three locked turns and each UpdateTurn removes one. While any remain, every
        // card is refused, even a bomb.
        board.Lock();
        Assert.Equal(3, board.LockedTurn);

        for (int turn = 0; turn < 3; turn++)
        {
            Assert.False(board.CanAdd(Card(board, 4)));
            Assert.False(board.CanAdd(Card(board, 0, UICard.TYPE.BOMB)));
            Assert.True(board.IsFull(Card(board, 4)));
            board.UpdateTurn();
        }

        Assert.Equal(0, board.LockedTurn);
        Assert.True(board.CanAdd(Card(board, 4)));
    }

    [Fact]
    public void Twins_match_through_their_sub_number_and_update_takes_it_as_the_value()
    {
        var board = Board(2);
        // A TWINS 8 with sub 16 matches both 16 and 8 but not 4, and another TWINS card with sub
        // 16 matches it.
        var twins = Card(board, 8, UICard.TYPE.TWINS, 16);
        var sixteen = Card(board, 16);
        var eight = Card(board, 8);
        var four = Card(board, 4);

        Assert.True(twins.TryCombine(sixteen));
        Assert.True(twins.TryCombine(eight));
        Assert.False(twins.TryCombine(four));
        Assert.True(Card(board, 32, UICard.TYPE.TWINS, 16).TryCombine(twins));

        // When the other card calls TryCombine, the second argument decides the value: false
        // leaves the twins card at 8, true gives it its sub value 16.
        Assert.True(sixteen.TryCombine(twins, false));
        Assert.Equal(8, twins.Number);
        Assert.True(sixteen.TryCombine(twins, true));
        Assert.Equal(16, twins.Number);
    }

    [Fact]
    public void Equal_top_cards_merge_and_chain_down_the_column()
    {
        // Chain: 8 on 8 makes 16, which merges with the 16 below into 32, while the 4 at the
        // bottom stays. The top card's art becomes the Card32 prefab, and IsCombining is clear
        // once it is done.
        var board = Board(4, 16, 8);

        board.AddCard(Card(board, 8));
        Wait(3);

        Assert.Equal(new[] { 4, 32 }, Numbers(board));
        Assert.Equal("Card32(Clone)", board.Cards.Last().Child["Plh_Card"].transform.GetChild(0).name);
        Assert.False(board.IsCombining);
    }

    [Fact]
    public void A_swap_within_one_column_exchanges_just_the_two_cards()
    {
        var board = Board(2, 8, 32, 128, 4);
        // Cards[3] (128) and Cards[0] (2) trade places while 8, 32 and 4 stay put.
        board.SwapEventCard(board.Cards[3], board, board.Cards[0]);
        Wait(4);
        Assert.Equal(new[] { 128, 8, 32, 2, 4 }, Numbers(board));
    }

    [Fact]
    public void A_swap_between_two_columns_keeps_both_from_taking_cards_until_it_ends()
    {
        var board = Board(2, 8);
        // A second board under the same parent, so the swap crosses columns.
        var other = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIBoard>("UI_Board", board.transform.parent);
        other.AddCard(Card(other, 32), false);
        board.SwapEventCard(board.Cards[0], other, other.Cards[0]);
        Wait(1.2f);
        // Mid-swap, neither column accepts a card; afterwards 2 and 32 have traded places and the
        // columns accept again.
        Assert.False(other.CanAdd(Card(other, 4)));
        Assert.False(board.CanAdd(Card(board, 4)));
        Wait(3);
        Assert.Equal(new[] { 32, 8 }, Numbers(board));
        Assert.Equal(new[] { 2 }, Numbers(other));
        Assert.True(other.CanAdd(Card(other, 4)));
    }

    [Fact]
    public void Frozen_cards_never_combine()
    {
        var board = Board(8);
        // A frozen 8 refuses to merge with an 8 from either side, so adding it leaves two 8s in
        // the column.
        var frozen = Card(board, 8, frozen: 2);
        Assert.False(frozen.TryCombine(Card(board, 8)));
        Assert.False(Card(board, 8).TryCombine(frozen, true));

        board.AddCard(frozen);
        Wait(2);
        Assert.Equal(new[] { 8, 8 }, Numbers(board));
    }
}

public class GameUtilTests
{
    /// <summary>
    /// 1234 stays whole. Larger values are scaled with a suffix and cut to two decimals: 12345
    /// gives 12.34K, and 1234567 gives 1.23M.
    /// </summary>
    [Theory]
    [InlineData(1234L, "1234")]
    [InlineData(12345L, "12.34K")]
    [InlineData(1234567L, "1.23M")]
    [InlineData(1234567890L, "1.23G")]
    [InlineData(1234567890123L, "1.23T")]
    public void Score_string_truncates_to_two_decimals_with_a_suffix(long score, string text)
    {
        Assert.Equal(text, GameUtil.GetScoreString(score));
    }

    [Fact]
    public void ShiftList_rotates_right_and_leaves_short_lists_alone()
    {
        // Rotation moves the last item to the front; a list of one item or none is left unchanged.
        var list = new List<string> { "a", "b", "c", "d" };
        GameUtil.ShiftList(list);
        Assert.Equal(new[] { "d", "a", "b", "c" }, list);

        var one = new List<int> { 7 };
        GameUtil.ShiftList(one);
        Assert.Equal(new[] { 7 }, one);
        var none = new List<int>();
        GameUtil.ShiftList(none);
        Assert.Empty(none);
    }

    [Fact]
    public void SplitToInts_parses_every_item_and_throws_on_a_trailing_comma()
    {
        // The empty item after a trailing comma is parsed too and throws FormatException.
        Assert.Equal(new[] { 10, -2, 300 }, GameUtil.SplitToInts("10,-2,300"));
        Assert.Throws<FormatException>(() => GameUtil.SplitToInts("1,2,"));
    }

    [Fact]
    public void Decompress_inflates_zlib_data_into_utf8_text_and_a_zero_length_copies_to_the_end()
    {
        var random = new System.Random(7);
        // Draws 9000 characters with seed 7 from six characters, some of which take more than one
        // UTF-8 byte, so every run packs the same bytes.
        string text = string.Concat(Enumerable.Range(0, 9000).Select(i => "aü–z 9"[random.Next(6)]));
        var packed = new MemoryStream();
        using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
        {
            byte[] raw = Encoding.UTF8.GetBytes(text);
            z.Write(raw, 0, raw.Length);
        }

        Assert.True(packed.Length > 2000);
        Assert.Equal(text, GameUtil.Decompress(packed.ToArray()));

        var copy = new MemoryStream();
        // A length of 0 makes CopyStream copy to the end of the source, so the copy equals the
        // packed bytes.
        GameUtil.CopyStream(new MemoryStream(packed.ToArray()), copy, 0);
        Assert.Equal(packed.ToArray(), copy.ToArray());
    }
}

public class GameConfigRuleTests : GameTest
{
    static GameConfig Config => MonoBehaviourSingleton<GameConfig>.GetSingleton();

    [Fact]
    public void GetLevel_gives_the_first_level_whose_cap_is_above_the_exp_or_else_the_top_level()
    {
        Boot();
        var levels = Config.ConfigAll.playerLevels;
        var top = levels.Last();

        // A level is the first whose maxExp is strictly above the experience. One below
        // levels[0].maxExp is level 1 and exactly that cap is level 2, while any experience at or
        // past the top cap returns the top level object itself.
        Assert.Equal(1, Config.GetLevel(0).level);
        Assert.Equal(1, Config.GetLevel((uint)levels[0].maxExp - 1).level);
        Assert.Equal(2, Config.GetLevel((uint)levels[0].maxExp).level);
        Assert.Equal(3, Config.GetLevel((uint)levels[1].maxExp + 1).level);
        Assert.Same(top, Config.GetLevel((uint)top.maxExp));
        Assert.Same(top, Config.GetLevel(uint.MaxValue));

        // GetLevelById finds a level by its number and gives null past the top level.
        Assert.Equal(levels[2].maxExp, Config.GetLevelById(3).maxExp);
        Assert.Null(Config.GetLevelById(top.level + 1));
    }

    [Fact]
    public void Interval_and_weight_lists_follow_the_data_strings()
    {
        Boot();
        var c = Config.ConfigAll.constants;

        // In this data the return intervals are 10, 20 and 30; every getter must reproduce its
        // constants string when joined with commas.
        Assert.Equal(new[] { 10, 20, 30 }, Config.GetReturnIntervals());
        Assert.Equal(c.RETURN_INTERVALS, string.Join(",", Config.GetReturnIntervals()));
        Assert.Equal(c.LUCKYBOX_INTERVALS, string.Join(",", Config.GetLuckyboxIntervals()));
        Assert.Equal(c.SPECIAL_INTERVALS, string.Join(",", Config.GetSpecialIntervals()));
        Assert.Equal(c.EVENT_INTERVALS, string.Join(",", Config.GetEventIntervals()));
        Assert.Equal(c.GROUP_START_WEIGHT, string.Join(",", Config.GetGroupStartWeights()));
        Assert.Equal(c.GROUP_END_WEIGHT, string.Join(",", Config.GetGroupEndWeights()));
        Assert.Equal(c.GROUP_WEIGHT_STEP, string.Join(",", Config.GetGroupSteps()));
    }
}

public class GameUserRuleTests : GameTest
{
    static GameUser Player => MonoBehaviourSingleton<GameUser>.GetSingleton();
    /// <summary>
    /// Finds a skin by its configured name; Single throws if the name is missing or appears twice.
    /// </summary>
    static renrivel.GameConfigSkin SkinNamed(string name) =>
        MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.skins.Single(s => s.name == name);

    [Fact]
    public void AddExp_levels_up_only_when_a_cap_is_crossed_and_unlocks_that_levels_cards()
    {
        Boot();

        // Level 1 ends at 100: 99 experience stays at level 1. One more crosses the cap, returns
        // true, adds card 7, opens UI_Levelup2 and sets Level_Finish.
        Assert.False(Player.AddExp(99));
        Assert.Equal(1, Player.GetCurrentLevel().level);
        Assert.Null(Widget<UILevelup>("UI_Levelup2"));
        Assert.False(PlayerPrefs.HasKey("Level_Finish"));

        Assert.True(Player.AddExp(1));
        Assert.Equal(2, Player.GetCurrentLevel().level);
        Assert.Equal(new[] { 3, 4, 7 }, User.UnlockedCards);
        Assert.NotNull(Widget<UILevelup>("UI_Levelup2"));
        Assert.True(PlayerPrefs.HasKey("Level_Finish"));

        // 150 more gives 250, still inside level 2, so no card is added and no UI_Levelup3 opens.
        Assert.False(Player.AddExp(150));
        Assert.Equal(new[] { 3, 4, 7 }, User.UnlockedCards);
        Assert.Null(Widget<UILevelup>("UI_Levelup3"));
        World.Frame();
        NoExceptions();
    }

    [Fact]
    public void Reaching_the_top_level_in_a_game_raises_the_multiplier_and_the_bar_keeps_the_last_two_levels()
    {
        // 6990 experience is just short of level 10, and one 8 + 8 merge crosses it. At the top
        // level the score multiplier becomes 6, and the bar shows levels 9 and 10 instead of a
        // next level.
        BootWithExp(6990);
        Play(Game(new[] { 8 }), Card(8));
        Assert.False(Player.IsLevelMax());
        DropOn(Deck, 0); // 16 points pass 7000
        Assert.Equal(10, Player.GetCurrentLevel().level);
        Assert.True(Player.IsLevelMax());
        Assert.Equal("x6", TextOf("Txt_ScoreTimes"));
        Assert.Equal(6, User.Current.ScoreTimes);
        Assert.Equal("9", TextOf("Txt_CurrentLevel"));
        Assert.Equal("10", TextOf("Txt_NextLevel"));
    }

    [Fact]
    public void Level_progress_is_the_fraction_of_the_current_level_done()
    {
        Boot();
        // Progress is experience into the level over the level's span: 25 of level 1's 0 to 100 is
        // 0.25.
        Player.AddExp(25);
        Assert.Equal(0.25f, Player.GetLevelProgress(), 3);

        Player.AddExp(225); // 250 of level 2's 100..300
        // 250 total is 150 into the 200-wide span, giving 0.75.
        Assert.Equal(0.75f, Player.GetLevelProgress(), 3);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void Skins_need_their_requirement_except_in_a_debug_build(bool debug)
    {
        // Classic is open in both boots, while Ocean, Forest and Night need their requirement
        // unless booted with --debug.
        if (debug) Boot("--debug"); else Boot();

        Assert.True(Player.IsUnlocked(SkinNamed("Classic")));
        Assert.Equal(debug, Player.IsUnlocked(SkinNamed("Ocean")));
        Assert.Equal(debug, Player.IsUnlocked(SkinNamed("Forest")));
        Assert.Equal(debug, Player.IsUnlocked(SkinNamed("Night")));
    }

    [Fact]
    public void Crossing_a_skin_requirement_shows_the_unlock_panel_once()
    {
        Boot();
        var ocean = SkinNamed("Ocean");
        Assert.Null(Widget<UIUnlockSkin>("UI_UnlockSkin"));

        // One game short of requireCount leaves Ocean locked and opens nothing. Meeting it unlocks
        // Ocean and opens UI_UnlockSkin, and once the panel is closed a further check does not
        // open it again.
        PlayerPrefs.SetInt("GameCount", ocean.requireCount - 1);
        Player.UpdateSkinRequire();
        Assert.False(Player.IsUnlocked(ocean));
        Assert.Null(Widget<UIUnlockSkin>("UI_UnlockSkin"));

        PlayerPrefs.SetInt("GameCount", ocean.requireCount);
        Player.UpdateSkinRequire();
        Assert.True(Player.IsUnlocked(ocean));
        Assert.NotNull(Widget<UIUnlockSkin>("UI_UnlockSkin"));

        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_UnlockSkin");
        Player.UpdateSkinRequire();
        Assert.Null(Widget<UIUnlockSkin>("UI_UnlockSkin"));
        World.Frame();
        NoExceptions();
    }
}

public class LangRuleTests : GameTest
{
    static string Text(string key, params string[] replaces) => MonoBehaviourSingleton<Lang>.GetSingleton().GetText(key, replaces);

    [Fact]
    public void A_missing_key_gives_the_key_and_replaces_fill_the_placeholders()
    {
        Boot();

        // An unknown key comes back as itself, with its placeholder untouched even though a
        // replacement is given.
        Assert.Equal("No_Such_Key {0}", Text("No_Such_Key {0}", "x"));
        Assert.Equal("Reach level 5 to unlock Bomb.", Text("Level_Up_Tips2", "5", "Bomb"));
    }

    [Fact]
    public void The_system_languages_text_is_used_when_present()
    {
        // Boots as French and writes a zlib-packed plist to assets/Data/Lang under DataPath.
        // streamingAssetsPath points there while the asset manager reprocesses data and Lang
        // reinitialises, and finally restores the real path for later tests.
        Boot("--lang", "French");
        string dir = Path.Combine(DataPath, "assets"), real = Application.streamingAssetsPath;
        Directory.CreateDirectory(Path.Combine(dir, "Data"));
        File.WriteAllBytes(Path.Combine(dir, "Data", "Lang"), Zip(
            "<plist><dict><key>Hi</key><dict><key>ENGLISH</key><string>Hello {0}</string>" +
            "<key>FRENCH</key><string>Bonjour {0} et {1}</string></dict>" +
            "<key>Bye</key><dict><key>ENGLISH</key><string>Bye</string></dict></dict></plist>"));
        try
        {
            Application.streamingAssetsPath = dir;
            renrivel.NBAssetBundleManager.GetSingleton().PreprocessData();
            MonoBehaviourSingleton<Lang>.GetSingleton().Init();
        }
        finally { Application.streamingAssetsPath = real; }

        // Hi has a FRENCH entry, which is used with both replacements; Bye has only ENGLISH, which
        // is used instead.
        Assert.Equal("Bonjour Ann et Bob", Text("Hi", "Ann", "Bob"));
        Assert.Equal("Bye", Text("Bye"));
    }

    /// <summary>
    /// Packs text with zlib, as in the Decompress test.
    /// </summary>
    static byte[] Zip(string text)
    {
        var packed = new MemoryStream();
        using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true)) z.Write(Encoding.UTF8.GetBytes(text));
        return packed.ToArray();
    }
}

public class PListTests
{
    [Fact]
    public void Nested_dicts_and_arrays_are_parsed_into_plists_and_lists()
    {
        // A dict becomes a PList keyed by key text, an array becomes a List of object, and leaves
        // become strings, integers included.
        var plist = new PList("<plist><dict><key>name</key><string>deck</string>" +
            "<key>rules</key><dict><key>max</key><integer>8</integer></dict>" +
            "<key>items</key><array><string>a</string><dict><key>k</key><string>v</string></dict><array/></array></dict></plist>");

        Assert.Equal(3, plist.Count);
        Assert.Equal("deck", plist["name"]);
        Assert.Equal("8", ((PList)plist["rules"])["max"]);
        var items = (List<object>)plist["items"];
        Assert.Equal(3, items.Count);
        Assert.Equal("a", items[0]);
        Assert.Equal("v", ((PList)items[1])["k"]);
        Assert.Empty((List<object>)items[2]);
    }

    [Fact]
    public void Values_are_unescaped_with_line_breaks_and_collapsed_double_spaces()
    {
        // Entities are decoded, the escaped r and R tags become line breaks, and each pair of
        // spaces collapses once: two spaces become one, and three become two.
        var plist = new PList("<plist><dict><key>t</key><string>A &amp; B&lt;r&gt;C&lt;R&gt;&quot;D&quot;  E&#39;</string></dict></plist>");
        Assert.Equal("A & B\nC\n\"D\" E'", plist["t"]);

        Assert.Equal("x  y", PList.praseXMLValue("x   y"));
        Assert.Equal("it's <b>", PList.praseXMLValue("it&apos;s &lt;b&gt;"));
    }

    [Fact]
    public void Load_replaces_the_earlier_contents()
    {
        var plist = new PList("<plist><dict><key>a</key><string>1</string><key>b</key><string>2</string></dict></plist>");
        // Load clears the old keys first, so a is gone and b has the new value.
        plist.Load("<plist><dict><key>b</key><string>3</string></dict></plist>");

        Assert.Equal(new[] { "b" }, plist.Keys);
        Assert.Equal("3", plist["b"]);
    }
}

public class EventUtilTests : GameTest
{
    [Fact]
    public void CheckEvent_records_only_known_event_names()
    {
        Boot();
        // Only names that are keys of EVENTS are recorded, each under the name itself with a count
        // of 1. An unknown name records nothing, and so does a mapped value passed in as if it
        // were a name.
        EventUtil.CheckEvent("Bomb_Use");
        EventUtil.CheckEvent("No_Such_Event");
        EventUtil.CheckEvent(EventUtil.EVENTS["Sort_Use"]);

        Assert.Equal(1, PlayerPrefs.GetInt("Bomb_Use", 0));
        Assert.False(PlayerPrefs.HasKey(EventUtil.EVENTS["Bomb_Use"]));
        Assert.False(PlayerPrefs.HasKey("No_Such_Event"));
        Assert.False(PlayerPrefs.HasKey("Sort_Use"));
        Assert.False(PlayerPrefs.HasKey(EventUtil.EVENTS["Sort_Use"]));
    }

    [Fact]
    public void CheckEventOnce_records_an_event_only_the_first_time()
    {
        Boot();
        Assert.False(PlayerPrefs.HasKey("First_Combox3"));
        // CheckEventOnce writes 1 only when the key is absent, so an existing value such as 5 is
        // left alone.
        EventUtil.CheckEventOnce("First_Combox3");
        Assert.Equal(1, PlayerPrefs.GetInt("First_Combox3", 0));

        PlayerPrefs.SetInt("First_Merge", 5);
        EventUtil.CheckEventOnce("First_Merge");
        Assert.Equal(5, PlayerPrefs.GetInt("First_Merge"));
    }
}

public class PathfindingTests
{
    /// <summary>
    /// Node placed on a line; GetDistance is the gap between two nodes' x positions.
    /// </summary>
    class Node : IGraphNode
    {
        public readonly string Name; readonly int x;
        public Node(string name, int x) { Name = name; this.x = x; }
        public int GetDistance(IGraphNode other) => Math.Abs(x - ((Node)other).x);
        public override string ToString() => Name;
    }

    static readonly Node A = new Node("A", 0), B = new Node("B", 1), C = new Node("C", 2), D = new Node("D", 3), E = new Node("E", 9);

    // A-B-C-D costs 3 over three edges; A-D costs 10 over one; A-C costs 5 and is relaxed through B.
    static Dictionary<Node, Dictionary<Node, int>> Graph() => new Dictionary<Node, Dictionary<Node, int>>
    {
        { A, new Dictionary<Node, int> { { D, 10 }, { C, 5 }, { B, 1 } } },
        { B, new Dictionary<Node, int> { { C, 1 } } },
        { C, new Dictionary<Node, int> { { D, 1 } } },
        { E, new Dictionary<Node, int> { { A, 1 } } },
    };

    static string Path(IPathfinding finder, Node from, Node to) => string.Concat(finder.FindPath(Graph(), from, to).Select(n => n.Name));

    [Fact]
    public void AStar_takes_the_cheapest_path_listed_from_the_destination_without_the_origin()
    {
        // A* lists nodes from the destination back, without the origin: A to D runs via B and C at
        // cost 3 and reads DCB. E cannot be reached from A, so the result is empty, and a path
        // from A to A is just A.
        var astar = new AStarPathfinding();
        Assert.Equal("DCB", Path(astar, A, D));
        Assert.Equal("CB", Path(astar, A, C));
        Assert.Equal("B", Path(astar, A, B));
        Assert.Equal("", Path(astar, A, E));
        Assert.Equal("A", Path(astar, A, A));
    }

    [Fact]
    public void BreadthFirstSearch_takes_the_fewest_edges()
    {
        // BFS ignores cost, so A to D takes the direct edge of cost 10. E to D goes through A and
        // reads DA, in the same order. D has no outgoing edges, so D to A is empty.
        var bfs = new BreadthFirstSearch();
        Assert.Equal("D", Path(bfs, A, D));
        Assert.Equal("DA", Path(bfs, E, D));
        Assert.Equal("", Path(bfs, D, A));
        Assert.Equal("A", Path(bfs, A, A));
    }

    [Fact]
    public void Priority_queue_dequeues_lowest_priority_first_and_equal_ones_in_arrival_order()
    {
        var queue = new HeapPriorityQueue<string>();
        foreach (var (item, priority) in new[] { ("x", 5), ("a", 1), ("b", 3), ("c", 1), ("d", 3), ("e", 0), ("f", 1), ("g", -2) })
            queue.Enqueue(item, priority);

        var order = new List<string>();
        while (queue.Count > 0) order.Add(queue.Dequeue());
        // Lowest priority first, with ties in arrival order: g at -2, e at 0, then a, c and f at
        // 1, b and d at 3, and x at 5.
        Assert.Equal("geacfbdx", string.Concat(order));
    }
}

public class UISystemRuleTests : GameTest
{
    static UISystem UI => MonoBehaviourSingleton<UISystem>.GetSingleton();

    [Fact]
    public void Widgets_are_registered_by_key_and_a_second_load_returns_the_first()
    {
        Boot();
        // A load without a name registers under the widget key; a named load registers under that
        // name and renames its GameObject. Loading a registered key again returns the existing
        // widget, and an empty name counts as no name.
        var box = UI.LoadWidget<UIYesNo>("UI_YesNo");
        var other = UI.LoadWidget<UIYesNo>("UI_YesNo", "Ask");

        Assert.Same(box, UI.getWidgetByKey<UIYesNo>("UI_YesNo"));
        Assert.Same(box, UI.LoadWidget<UIYesNo>("UI_YesNo", ""));
        Assert.Same(other, UI.LoadWidget<UIYesNo>("UI_YesNo", "Ask"));
        Assert.NotSame(box, other);
        Assert.Equal("Ask", other.gameObject.name);

        // Unloading by key removes the registration at once, yet hasWidgetByClass still sees Ask,
        // and a new load makes a fresh widget.
        UI.UnloadWidget("UI_YesNo");
        Assert.Null(UI.getWidgetByKey<UIYesNo>("UI_YesNo"));
        Assert.True(UI.hasWidgetByClass<UIYesNo>());
        Assert.NotSame(box, UI.LoadWidget<UIYesNo>("UI_YesNo"));

        // UnloadAllWidget clears every widget, the start screen included. The objects are gone
        // after one frame, when Unity's == null reports them destroyed.
        UI.UnloadAllWidget();
        Assert.Null(UI.getWidgetByKey<UIYesNo>("Ask"));
        Assert.False(UI.hasWidgetByClass<UIYesNo>());
        Assert.False(UI.hasWidgetByClass<UIStart>());
        World.Frame();
        Assert.Null(Find("UI_Start"));
        Assert.True(box == null && other == null);
    }

    [Fact]
    public void Queued_widgets_are_set_up_at_once_and_shown_one_at_a_time_in_load_order()
    {
        Boot();
        // These panels are all created at load but only the first is active. Unloading a waiting
        // one shows nothing new, while closing the shown one activates the next still waiting,
        // here the level-up panel.
        var first = UI.LoadWidget<UICombineBigNumber>("UI_CombineBigNumber", "Big128");
        var second = UI.LoadWidget<UICombineBigNumber>("UI_CombineBigNumber", "Big256");
        var third = UI.LoadWidget<UILevelup>("UI_Levelup", "UI_Levelup5");
        third.SetPlayerLevel(GameConfig.GetSingleton().GetLevelById(5)); // fills the PRINT card's text
        World.Frame();
        Assert.True(first.gameObject.activeSelf);
        Assert.False(second.gameObject.activeSelf);
        Assert.False(third.gameObject.activeSelf);

        UI.UnloadWidget("Big256"); // not the shown one: nothing else appears
        World.Frame();
        Assert.False(third.gameObject.activeSelf);

        first.CloseSelf();
        World.Frame();
        Assert.Null(UI.getWidgetByKey<UICombineBigNumber>("Big128"));
        Assert.True(third.gameObject.activeSelf);
        Assert.Equal("2", TextOf("UI_Levelup5/Plh_FuncCard/Plh_Card/UI_Card(Clone)/Plh_Card/CardPrint(Clone)/Txt_print"));
        NoExceptions();
    }
}

public class GameEngineRuleTests : GameTest
{
    /// <summary>
    /// Event id shared by these tests; Id - 1 has its own subscriber, and Id + 1 has none.
    /// </summary>
    const int Id = -990100;

    /// <summary>
    /// Adds a named observer whose handler logs name:args and returns handled; a true result stops
    /// dispatch.
    /// </summary>
    static IEventObserver Observer(List<string> log, string name, bool handled, int id = Id)
    {
        var observer = new GameObject(name).AddComponent<IEventObserver>();
        observer.SubscribeEvent(id, e => { log.Add(name + ":" + e.Args); return handled; });
        return observer;
    }

    static bool Send(int id, object args = null) => ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(id, args));

    [Fact]
    public void Handlers_run_in_subscription_order_until_one_handles_the_event()
    {
        Boot();
        var log = new List<string>();
        Observer(log, "a", false);
        var b = Observer(log, "b", true);
        Observer(log, "c", false);
        Observer(log, "other", true, Id - 1);

        // a declines, b handles, and c is never reached.
        Assert.True(Send(Id, 1));
        Assert.Equal(new[] { "a:1", "b:1" }, log);

        UnityEngine.Object.Destroy(b.gameObject);
        World.Frame();
        // After b is destroyed and a frame passes, a and c both run and neither handles, so
        // SendEvent returns false; an id with no subscribers also returns false.
        Assert.False(Send(Id, 2));
        Assert.Equal(new[] { "a:1", "b:1", "a:2", "c:2" }, log);
        Assert.False(Send(Id + 1));
    }

    [Fact]
    public void An_event_sent_by_its_enum_name_reaches_handlers_of_its_number()
    {
        Boot();
        var log = new List<string>();
        Observer(log, "score", true, -42000);

        // EVENT.UPDATE_SCORE has the value -42000, so sending it as an int reaches the handler
        // subscribed to that number.
        Assert.Equal(-42000, (int)EVENT.UPDATE_SCORE);
        Assert.True(Send((int)EVENT.UPDATE_SCORE, 16));
        Assert.Equal(new[] { "score:16" }, log);
    }
}
