/*
 * Runs the main play screen of a number-merging card game. It builds the boards and deck, restores
 * a saved game or starts a new one or the scripted tutorial, and moves the dragged card each frame
 * in Update until OnEndDrag places it on a board, returns it to the pile or snaps it back. Each
 * drop raises CurrentGameInfo.DropCount, which schedules lucky boxes, special cards, return
 * cooldowns, event cards and score-bonus turns. After most changes GetInfo builds a snapshot from
 * the live boards, deck queue, function cards and pile and passes it to GameUser. CheckGameOver
 * then runs whenever nothing is still combining. While CurrentTutorialStep is above zero the
 * scripted Tutorials table limits which card may be dragged where, and GetInfo returns null.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using jalvotia;
using static jalvotia.UserInfo;
using renrivel;
using ProtoBuf;

public class UIMain : UI_MainBase
{
    /// <summary>
    /// Three rows of two candidate values each. GetNextNumber picks a row by weight and then one of
    /// its two columns at random. Row 2 gets whatever weight rows 0 and 1 leave over.
    /// </summary>
    private static readonly int[,] NUMBERS_GROUP = new int[,] {{2, 4}, {8, 16}, {32, 64}};
    private static UICard.TYPE[] FUNC_CARDS = new UICard.TYPE[] { UICard.TYPE.SORT, UICard.TYPE.DUPLICATE, UICard.TYPE.REFRESH };
    /// <summary>
    /// Cumulative thresholds read against Random.Next(100) in GenFuncCards, index for index with
    /// FUNC_CARDS. r below 5 gives SORT, 5 to 59 gives DUPLICATE, and 60 to 99 gives REFRESH.
    /// </summary>
    private static readonly int[] FUNC_CARDS_WEIGHT = new int[] { 5, 60, 100 };

    /// <summary>
    /// OnClickRefresh removes the values still in the deck from a copy of this list and deals both
    /// new deck cards from what is left, so the refreshed pair differs from the old one.
    /// </summary>
    private static int[] REFRESH_CARD_NUMBERS = new int[] { 2, 4, 8, 16, 32, 64 };

    /// <summary>
    /// Every 10 numbers drawn move the group weights one step toward their end values (see
    /// GetNextNumber).
    /// </summary>
    private static int SMALL_NUMBERS_STEP = 10;

    /// <summary>
    /// Refresh count given at a new game, on the ResetRefresh event and after a relive.
    /// </summary>
    private static readonly int DEFAULT_REFRESH_COUNT = 2;
    private static readonly int MAX_FUNC_CARDS = -1;
    private static readonly int MAX_RETURN_COUNT = 3;
    private static readonly int MAX_LUCKY_BOX = 2;

    /// <summary>
    /// Stored as an int in CurrentGameInfo.EventCard. That int also indexes EVENT_IMAGES, and the
    /// enum names are joined into text keys such as "tutorial_" + name and name + "_Title", so
    /// renaming a member changes which keys are looked up.
    /// </summary>
    public enum EVENT_CARD
    {
        FROZEN,
        LOCK,
        PUSH,
        SWAP,
        MAX,
    }

    /// <summary>
    /// Card that is being dragged, or null. Update moves it after the pointer and OnEndDrag
    /// consumes it. Tutorial filtering, the tap-versus-drag check and CheckGameOver also set it to
    /// null.
    /// </summary>
    private UICard SelectedCard;

    /// <summary>
    /// Screen position at press time. Its distance to the current pointer decides whether a
    /// function card was tapped (rotate the tray) or dragged.
    /// </summary>
    private Vector3 SelectedPoint;
    /// <summary>
    /// Board under the dragged card. Update sets it and OnEndDrag drops the card there, or snaps
    /// the card home when it is null.
    /// </summary>
    public UIBoard SelectedBoard1 { get; set; }

    /// <summary>
    /// Each interval array is indexed by a use count clamped to its last entry, so the last entry
    /// repeats once the counts pass its length. SpecialIntervals[0] and [1] act instead as the
    /// lower (inclusive) and upper (exclusive) bounds of Random.Next.
    /// </summary>
    private int[] ReturnIntervals;
    private int[] LuckyboxIntervals;
    private int[] SpecialIntervals;
    private List<int> EventIntervals;

    /// <summary>
    /// Deck of at most two cards. The head sits on Plh_Card1 and is the only draggable deck card,
    /// and the second card waits on Plh_Card0 as a preview.
    /// </summary>
    private Queue<UICard> Queue = new Queue<UICard>();
    /// <summary>
    /// Order matters: OnClickCard and ShiftCards rotate this list together with the sibling order
    /// of the tray.
    /// </summary>
    private List<UICard> FuncCards = new List<UICard>();
    private List<UIBoard> Boards = new List<UIBoard>();

    /// <summary>
    /// Numbers waiting to be dealt before random generation. The front entry is always consumed
    /// first. The tutorial relies on this to fix its sequence.
    /// </summary>
    private List<int> CardPile = new List<int>();

    /// <summary>
    /// Used for number and function-card rolls and for firework delays. Special-card intervals,
    /// event cards and push/swap targets use GameUtil.Random instead.
    /// </summary>
    private System.Random Random = new System.Random();

    /// <summary>
    /// Blocks dragging while fireworks for game over or relive play.
    /// </summary>
    private bool IsGameOver;
    /// <summary>
    /// True during the pile-adding animation. CheckGameOver and undo wait on it so the board is not
    /// judged before the new cards arrive.
    /// </summary>
    private bool IsAddingPile;
    /// <summary>
    /// Set while an event card resolves, through EnableDragCard or directly in TryGenEventCard and
    /// GenEventCard.
    /// </summary>
    private bool IsBlockDrag;

    /// <summary>
    /// ShowingScore is the number on screen, which Update moves toward CurrentGameInfo.Score.
    /// ScoreDelta, the gap at the last score change, sets that move's speed per second.
    /// </summary>
    private long ShowingScore;
    private long ScoreDelta;

    private GameInfo CurrentGameInfo;

    private GameConfigPlayerLevel CurrentLevel;
    /// <summary>
    /// Per-group start weights, end weights and per-step amounts from config. groupWeight holds the
    /// current values for groups 0 and 1 and is recomputed on every draw.
    /// </summary>
    private List<int> GROUP_WEIGHT;
    private List<int> GROUP_END_WEIGHT;
    private List<int> GROUP_STEP;
    private readonly int[] groupWeight = new int[3];

    /// <summary>
    /// Pointer travel, in screen units, below which a press on a function card counts as a tap and
    /// the card does not follow the pointer.
    /// </summary>
    private const float FUNCTION_CARD_THREHOLD = 10f;

    /// <summary>
    /// 0 means a normal game. Any positive value is the current tutorial step, which OnEndDrag and
    /// OnClickLuckyBox raise as the script proceeds.
    /// </summary>
    private int CurrentTutorialStep;
    /// <summary>
    /// During the tutorial it is the only board a card may drop on. While it is null, a deck card
    /// may go to the pile instead, which OnEndDrag allows only then.
    /// </summary>
    private UIBoard TargetBoard;
    private GameObject TutorialFinger;
    private Collider2D CardPileCollder;

    /// <summary>
    /// Indexed by CurrentGameInfo.EventCard. ShowEventBtn and TryGenEventCard show only the image
    /// at that index.
    /// </summary>
    private readonly string[] EVENT_IMAGES = new string[] { "Img_suolian", "Img_bingdong", "Img_tuijin", "Img_huhuan" };

    /// <summary>
    /// One row of the tutorial script: which kind of card the next move uses, whether the finger
    /// then points at a board, the pile or nothing, which board, and which kind of action completes
    /// the row.
    /// </summary>
    private struct TutorialStep
    {
        public int Step;
        public TUTORIAL_FROM_CARD FromCard;
        public TUTORIAL_TARGET_TYPE TargetType;
        public int TargetBoard;
        public TUTORIAL_TRIGGER_TYPE TriggerType;
        public string HintText;
        public TutorialStep (int step, TUTORIAL_FROM_CARD fromCard, TUTORIAL_TARGET_TYPE targetType, int targetBoard, TUTORIAL_TRIGGER_TYPE triggerType, string hintText)
        {
            Step = step;
            FromCard = fromCard;
            TargetType = targetType;
            TargetBoard = targetBoard;
            TriggerType = triggerType;
            HintText = hintText;
        }
    }
    private enum TUTORIAL_FROM_CARD
    {
        NUMBER,
        FUNCTION,
    }
    private enum TUTORIAL_STEP
    {
        PUT_1ST_8 = 1,
        PUT_2ND_8,
        PUT_32,
        PUT_4,
        CLICK_LUCYBOX,
        PUT_WILD,
    }
    private enum TUTORIAL_TARGET_TYPE
    {
        BOARD,
        PILE,
        NONE,
    }
    private enum TUTORIAL_TRIGGER_TYPE
    {
        PUT_NUMBER,
        PUT_FUNC,
        PUT_PILE,
        LUCKYBOX,
    }

    /// <summary>
    /// CheckTutorial applies entry CurrentTutorialStep - 1 when a step is completed. Each entry
    /// therefore sets up the move that follows it, and OnStartDrag and Update read entry max(0,
    /// step - 2) as the rule for the current move. At step 1 both read entry 0, and after the first
    /// 8 is placed, entry 0 points the finger at board 0 and the step becomes 2.
    /// </summary>
    private TutorialStep[] Tutorials = new TutorialStep[]
    {
        new TutorialStep(1, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.BOARD, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_4"),          // Put 8
        new TutorialStep(2, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.BOARD, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_5"),          // Put 8
        new TutorialStep(3, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.BOARD, 1, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_6"),          // Put 32
        new TutorialStep(4, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.PILE, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_7"),           // Put Pile
        new TutorialStep(5, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.BOARD, 0, TUTORIAL_TRIGGER_TYPE.PUT_PILE, "tutorial_8"),           // Put 4
        new TutorialStep(6, TUTORIAL_FROM_CARD.FUNCTION, TUTORIAL_TARGET_TYPE.NONE, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_5"),        // LuckyBox(Show)
        new TutorialStep(7, TUTORIAL_FROM_CARD.NUMBER, TUTORIAL_TARGET_TYPE.NONE, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_5"),          // Wait combine
        new TutorialStep(8, TUTORIAL_FROM_CARD.FUNCTION, TUTORIAL_TARGET_TYPE.BOARD, 0, TUTORIAL_TRIGGER_TYPE.PUT_NUMBER, "tutorial_9"),            // Put Wild
        new TutorialStep(9, TUTORIAL_FROM_CARD.FUNCTION, TUTORIAL_TARGET_TYPE.BOARD, 0, TUTORIAL_TRIGGER_TYPE.PUT_FUNC, "tutorial_8"),            // Finish
    };

    /// <summary>
    /// Order matters here: boards and config must be loaded before a saved game is restored or a
    /// new deck is drawn, because both read Boards and the group and interval lists.
    /// </summary>
    private void Start()
    {
        AddButtonOnClick(Btn_pause, OnClickSetting);
        AddButtonOnClick(Btn_Undo, OnClickUndo);
        AddButtonOnClick(Btn_info, OnClickInfo);
        AddButtonOnClick(Btn_LuckyBox, OnClickLuckyBox);
        AddButtonOnClick(Img_lihe, OnClickLihe);
        AddButtonOnClick(Img_yinji, OnClick2048);
        AddButtonOnClick(Img_video, OnClickVideo);
        AddButtonOnClick(Btn_Event, OnClickEvent);

        Show(Btn_LuckyBox, false);
        Show(Plh_tutorial, false);
        Show(Plh_tutorial_return, false);
        Show(Img_cardPileBg, false);
        Show(Txt_HighestScore_anim, false);

        CurrentLevel = MonoBehaviourSingleton<GameUser>.GetSingleton().GetCurrentLevel();
        SetText(Txt_yinji, MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.twenty48Count.ToString());
        SetText(Txt_HighestScore, GameUtil.GetScoreString(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore));
        SetText(Txt_CurrentScore, GameUtil.GetScoreString(ShowingScore));

        // One board per Plh_Board placeholder, kept in placeholder order. Saved GameInfo.Boards
        // entries are matched to boards by this index in InitWithInfo.
        for (int i = 0; i < Plh_BoardCOUNT; i++)
        {
            UIBoard board = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIBoard>("UI_Board", Child[Plh_BoardPREFIX + i].transform, true);
            Boards.Add(board);
        }

        GROUP_WEIGHT = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetGroupStartWeights();
        GROUP_END_WEIGHT = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetGroupEndWeights();
        GROUP_STEP = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetGroupSteps();

        ReturnIntervals = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetReturnIntervals();
        LuckyboxIntervals = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetLuckyboxIntervals();
        SpecialIntervals = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetSpecialIntervals();
        EventIntervals = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetEventIntervals();

        // A stored current game resumes with its counts and lucky-box state. CheckGameOver runs at
        // once because the restored layout may already leave no legal move.
        GameInfo info = MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Current;
        if (info != null)
        {
            InitWithInfo(info);

            SetUndo(info.UndoCount);
            SetRefresh(info.RefreshCount);

            Show(Btn_LuckyBox, info.HasLuckybox);
            Show(Img_lihe, !info.HasLuckybox);

            CheckGameOver();
        }
        else
        {
            // New game: a fresh GameInfo, each board seeded through AddOrigin, and the event
            // button hidden until an event is scheduled.
            CurrentGameInfo = new GameInfo();
            Boards.ForEach((UIBoard b) => {
                b.AddOrigin();
            });
            Show(Btn_Event, false);

            SetRefresh(DEFAULT_REFRESH_COUNT);
            SetUndo(1);

            // UpdateScore plays the record animation only while the "highestScore_anim" key is
            // absent. Deleting it here arms the animation for this game when a record exists.
            // Setting it when there is no record keeps it from playing.
            if (MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore > 0) {
                PlayerPrefs.DeleteKey("highestScore_anim");
            }
            else {
                PlayerPrefs.SetInt("highestScore_anim", 0);
            }

            // The scripted tutorial runs until the "FinishTutorial" key has been written (by
            // CheckTutorial or Combine2048).
            if (!PlayerPrefs.HasKey("FinishTutorial"))
            {
                InitTutorial();
            }
            else
            {
                EventUtil.CheckEvent("Game_Start");
                // Each GetNextNumber call advances CardCount, so this deck counts toward the
                // weight schedule.
                InitDeck(GetNextNumber(), GetNextNumber());

                CurrentGameInfo.ScoreTimes = MonoBehaviourSingleton<GameUser>.GetSingleton().GetCurrentLevel().scoreMultiple;
                // NextEventCard stays 0, which disables event cards, until the level reaches
                // EVENT_GAME_COUNT. UpdateScore turns them on later if the player levels up
                // mid-game.
                if (CurrentLevel.level >= MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.EVENT_GAME_COUNT) {
                    CurrentGameInfo.NextEventCard = EventIntervals[0];
                }
                InitFuncCards(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.FuncCards);
                CurrentGameInfo.NextLuckyboxCard = CurrentGameInfo.DropCount + LuckyboxIntervals[0];
                // The first special card arrives after a random number of drops in
                // [SpecialIntervals[0], SpecialIntervals[1]).
                CurrentGameInfo.NextSpecialCard = CurrentGameInfo.DropCount + GameUtil.Random.Next(SpecialIntervals[0], SpecialIntervals[1]);
                // The new game is handed to GameUser at once, before the first drop.
                MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
            }
        }

        // The rating prompt appears when the stored game count is 5, 10 or 15. A per-count key
        // keeps each count from prompting twice, and the plain "Mark_Text" key, written on
        // acceptance, stops all later prompts.
        int gameCount = PlayerPrefs.GetInt("GameCount", 0);
        int[] counts = { 5, 10, 15};
        if (System.Array.IndexOf(counts, gameCount) >= 0 && !PlayerPrefs.HasKey("Mark_Text") && !PlayerPrefs.HasKey("Mark_Text" + gameCount)) {
            PlayerPrefs.SetInt("Mark_Text" + gameCount, 1);
            MonoBehaviourSingleton<UISystem>.GetSingleton().BoxYesNo("Mark_Text", "Restart_Cancel_Button", "Restart_OK_Button", (bool bFlag, object args) =>
            {
                if (bFlag) 
                {
                    PlayerPrefs.SetInt("Mark_Text", 1);
                    GameUtil.OpenStore ();
                }
            }, string.Empty, (IUIWidget widget) => {
                UIUtil.setImagesGray(widget.Child["Btn_On"].transform, false, 0.2f);
            });
        }

        // Forces the multiplier to at least 1 on every path, including the tutorial, which never
        // assigns ScoreTimes.
        CurrentGameInfo.ScoreTimes = Math.Max(1, CurrentGameInfo.ScoreTimes);

        ShowingScore = CurrentGameInfo.Score;

        SetText(Txt_CurrentScore, GameUtil.GetScoreString(ShowingScore));
        SetText(Txt_ScoreTimes, "x" + CurrentGameInfo.ScoreTimes);

        CardPileCollder = GetChildComponent<Collider2D>(Img_CardPile);

        SetReturn();
        // At the top level the labels show the previous and the current level, and the progress
        // bar is left untouched.
        if (MonoBehaviourSingleton<GameUser>.GetSingleton().IsLevelMax())
        {
            SetText(Txt_CurrentLevel, (CurrentLevel.level - 1).ToString());
            SetText(Txt_NextLevel, CurrentLevel.level.ToString());
        }
        else
        {
            SetText(Txt_CurrentLevel, CurrentLevel.level.ToString());
            SetText(Txt_NextLevel, (CurrentLevel.level + 1).ToString());

            Child[Img_LevelProgress].transform.localScale = new Vector3(MonoBehaviourSingleton<GameUser>.GetSingleton().GetLevelProgress(), 1.0f);
        }

        // Subscriptions come last, once every field they read has been set up.
        SubscribeEvent((int)EVENT.UPDATE_SCORE, UpdateScore);
        SubscribeEvent((int)EVENT.BOARD_REORDER, UpdateInfo);
        SubscribeEvent(-43000, ResetRefresh);
        SubscribeEvent(-43100, OnResetUndo);
        SubscribeEvent(-43200, OnAddPile);
        SubscribeEvent(-43400, OnNumberUp);
        SubscribeEvent(-43500, OnScoreBonus);
        SubscribeEvent(-43300, OnReturnPile);
        SubscribeEvent((int)EVENT.COMBINE_CARD_END, FinishCombine);
        SubscribeEvent((int)GameUtil.ENUM_EVENT.NEWGAME_GET_FUNCARD, OnAddFuncCard);
        SubscribeEvent((int)GameUtil.ENUM_EVENT.BLOCKLOGIC_RELIVE, Relive);
        SubscribeEvent(-42200, WatchLuckyVideo);
        SubscribeEvent((int)GameUtil.ENUM_EVENT.BLOCKLOGIC_REMOVE, Combine2048);
        SubscribeEvent(-47000, RewardAdReady);
        SubscribeEvent((int)EVENT.GEN_LUCKYBOX, TryGenLuckyBox);
        SubscribeEvent((int)EVENT.COMBINE_CARD, CombineCard);
        SubscribeEvent(-56000, UpdateExp);
        SubscribeEvent((int)GameUtil.ENUM_EVENT.EVENT_UI_SKIN, SwitchSkin);
        SubscribeEvent(CmdEvent.CMD_Event_Card, OnEventCard);
    }

    /// <summary>
    /// Only PUSH and SWAP are handled on this command; other types fall through and nothing
    /// happens.
    /// </summary>
    private bool OnEventCard(IEvent evt)
    {
        var args = evt.Args as CmdEvent.EventCardArgs;

        switch (args.Type)
        {
            case EVENT_CARD.PUSH:
                StartCoroutine(PushEventCard());
                break;
            case EVENT_CARD.SWAP:
                StartCoroutine(SwapEventCard());
                break;
        }
        return true;
    }

    /// <summary>
    /// The tutorial deals a fixed order: deck 8 and 8, then the pile 8, 64, 2, 8, 16, 4, 2 from the
    /// front. NextSpecialCard = 100 keeps GetNextCard from making a special card during the script.
    /// </summary>
    private void InitTutorial()
    {
        CurrentTutorialStep = (int)TUTORIAL_STEP.PUT_1ST_8;
        CurrentGameInfo.NextSpecialCard = 100;
        TargetBoard = Boards[0];
        Show(Img_arrow_2, false);

        CardPile.Add(8);
        CardPile.Add(64);
        CardPile.Add(2);

        CardPile.Add(8);
        CardPile.Add(16);
        CardPile.Add(4);
        CardPile.Add(2);

        InitDeck(8, 8);

        UI_TutorialInfoBase tutorialInfoUI = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UI_TutorialInfoBase>("UI_TutorialInfo", string.Empty);
        tutorialInfoUI.Show("Btn_Ok", false);
        tutorialInfoUI.SetText("Txt_title", "tutorial_1");
        tutorialInfoUI.SetText("Txt_content", "tutorial_2");
        // Btn_Ok stays hidden until TutorialStep1 reveals it a second later. Pressing it shows the
        // hint panel and creates the finger that later tutorial steps move around.
        tutorialInfoUI.AddButtonOnClick("Btn_Ok", () =>
        {
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_TutorialInfo");
            Show(Plh_tutorial);
            SetText(Txt_tutorial, "tutorial_3");

            TutorialFinger = UIUtil.LoadUI("UI_Finger", Vector3.zero);
            TutorialFinger.transform.SetParent(transform);
            TutorialFinger.transform.position = Child[Plh_Card1].transform.position;
            TutorialFinger.SetActive(false);
            StartCoroutine(ShowFinger());
        });

        StartCoroutine(TutorialStep1(tutorialInfoUI));
    }

    /// <summary>
    /// Shared by the opening and closing tutorial dialogs: after a one-second delay it reveals
    /// Btn_Ok and puts a pointing finger on it.
    /// </summary>
    private IEnumerator TutorialStep1(UI_TutorialInfoBase ui)
    {
        yield return new WaitForSeconds(1.0f);
        ui.Show("Btn_Ok");

        var finger = UIUtil.LoadUI("UI_Tutorialfuncard", Vector3.zero).AddComponent<UIFinger>();
        finger.transform.SetParent(ui.Child["Btn_Ok"].transform);
        finger.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Loops the finger from the deck slot, where it was placed, to the first card of board 0, the
    /// target of tutorial step 1.
    /// </summary>
    private IEnumerator ShowFinger()
    {
        yield return new WaitForSeconds(1.0f);

        TutorialFinger.SetActive(true);
        iTween.MoveTo(TutorialFinger, iTween.Hash("position", Boards[0].Cards[0].transform.position, "time", 1.5f, "looptype", "loop", "delay", 0.5f));
    }

    /// <summary>
    /// Deep-cloning the saved GameInfo means later changes to CurrentGameInfo do not change the
    /// passed snapshot, which for undo is GameUser's Last. Boards are restored by index, so
    /// info.Boards needs at least one entry per board.
    /// </summary>
    private void InitWithInfo(GameInfo info)
    {
        CurrentGameInfo = Serializer.DeepClone(info);
        CardPile = new List<int>(info.CardPile);

        for (int i = 0; i < Boards.Count; i++)
        {
            Boards[i].Reset(info.Boards[i]);
        }

        // The button appears when an event is due within 3 drops. This matches TryGenEventCard,
        // which announces the event exactly 3 drops ahead.
        if (info.NextEventCard > 0 && info.NextEventCard - info.DropCount <= 3) {
            ShowEventBtn();
        }
        else {
            Show(Btn_Event, false);
        }

        InitFuncCards(info.FuncCards);

        if (info.DeckCards.Count > 0)
        {
            // A deck with a single saved card restores without a second card.
            InitDeck(info.DeckCards[0], info.DeckCards.Count > 1 ? info.DeckCards[1] : null);
        }
    }

    /// <summary>
    /// Rebuilds the tray from scratch: old card objects are destroyed, and each new card gets
    /// press, release and tap handlers.
    /// </summary>
    private void InitFuncCards(List<CardInfo> cards)
    {
        for (int i = 0; i < FuncCards.Count; i++)
        {
            Destroy(FuncCards[i].gameObject);
        }

        FuncCards.Clear();

        for (int i = 0; i < cards.Count; i++)
        {
            UICard card = GetOneCard(Child[Plh_FunCards].transform, cards[i]);
            IUIEventTriggerListener.Get(card.gameObject).onDown = OnStartDrag;
            IUIEventTriggerListener.Get(card.gameObject).onUp = OnEndDrag;
            IUIEventTriggerListener.Get(card.gameObject).onClick = OnClickCard;
            FuncCards.Add(card);
        }

        SetText(Txt_FuncNumber, "(" + FuncCards.Count + ")");

        // The daily card-reward widget opens whenever the stored "CardRewardDay" differs from
        // today's day of the month. This method only reads that key.
        int curdate = DateTime.Now.Day;
        if (PlayerPrefs.GetInt("CardRewardDay", -1) != curdate) {
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICardReward>("UI_CardReward");
        }
    }

    /// <summary>
    /// A second number of 0 or less gives a one-card deck.
    /// </summary>
    private void InitDeck(int number, int number1)
    {
        InitDeck(new CardInfo() { Number = number, Type = 1 }, number1 > 0 ? new CardInfo() { Number = number1, Type = 1 } : null);
    }

    /// <summary>
    /// Only the head card gets drag handlers here. The second card gets them in RefreshQueue once
    /// it moves to the head.
    /// </summary>
    private void InitDeck(CardInfo info, CardInfo info1)
    {
        while (Queue.Count > 0)
        {
            Destroy(Queue.Dequeue().gameObject);
        }

        UICard next = GetOneCard(Child[Plh_Card1].transform, info);
        Queue.Enqueue(next);
        IUIEventTriggerListener.Get(next.gameObject).onDown = OnStartDrag;
        IUIEventTriggerListener.Get(next.gameObject).onUp = OnEndDrag;
        if (info1 != null)
        {
            Queue.Enqueue(GetOneCard(Child[Plh_Card0].transform, info1));
        }
    }

    /// <summary>
    /// Runs after the lucky-box video. It clears the box and schedules the next one from the
    /// current use count clamped to the table. For example, with intervals {5, 10, 20}, a count of
    /// 4 and DropCount 30, the index is min(2, 4) = 2, so the next box is due after drop 50.
    /// </summary>
    private bool WatchLuckyVideo(IEvent evt)
    {
        Show(Btn_LuckyBox, false);
        Show(Img_lihe, true);
        CurrentGameInfo.HasLuckybox = false;
        CurrentGameInfo.NextLuckyboxCard = CurrentGameInfo.DropCount + LuckyboxIntervals[Math.Min(LuckyboxIntervals.Length - 1, CurrentGameInfo.LUckyboxCount)];

        IUIWidget ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<IUIWidget>("UI_Openbox");
        // The card selection screen opens only after the box-opening animation reports that it has
        // finished.
        ui.GetComponent<AnimateEvent>().onAnimateFinish = () =>
        {
            ui.CloseSelf();
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UISelectCard>("UI_SelectCard");
        };

        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());

        return true;
    }

    private void GenFuncCards()
    {
        int r = Random.Next(100);
        UICard.TYPE cardType = FUNC_CARDS[0];
        // Walks the cumulative FUNC_CARDS_WEIGHT thresholds. For example r = 42 fails 42 < 5 and
        // passes 42 < 60, which selects DUPLICATE.
        for (int i = 0; i < FUNC_CARDS.Length; i++)
        {
            if (r < FUNC_CARDS_WEIGHT[i])
            {
                cardType = FUNC_CARDS[i];
                break;
            }
        }
        CmdEvent.AddFuncCardArgs args = new CmdEvent.AddFuncCardArgs() { Type = cardType };
        OnAddFuncCard(new IEvent((int)GameUtil.ENUM_EVENT.NEWGAME_GET_FUNCARD, args));
    }

    /// <summary>
    /// Making 2048 in the tutorial ends it: the finish key is written and the dialog reloads a
    /// fresh main screen. The medal and task updates below run only in normal play.
    /// </summary>
    private bool Combine2048(IEvent evt)
    {
        // Tutorial
        if (CurrentTutorialStep > 0)
        {
            PlayerPrefs.SetInt("FinishTutorial", 1);
            MonoBehaviourSingleton<UISystem>.GetSingleton().BoxYesNo("Guide_Complete", "Restart_OK_Button", "", (bool bFlag, object argsObject) =>
            {
                CloseSelf();
                MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIMain>(UI_Main);
            }, string.Empty, (IUIWidget ui) =>
                {
                    ui.Show("Btn_On", false);
                });
            return true;
        }

        MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(GameConfigDailyTask.TASKTYPE.COMBINE_2048, 1);
        MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(GameConfigDailyTask.TASKTYPE.TOTAL_2048, 1, -1, true);

        MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.twenty48Count++;

        int count = MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.twenty48Count;
        SetText(Txt_yinji, count.ToString());

        // Achievements fire only when the medal count is exactly 1, 3 or 5.
        if (count == 1) {
            EventUtil.CheckEvent(EventUtil.Finish_2048_1, "2048_Finish_1");

            var ar = new CmdEvent.GetAchvArgs() { AchvName = "ACHIEVEMENT_ID_2048_1", Progress = 100 };
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-50000, ar));
        }
        else if (count == 3) {
            EventUtil.CheckEvent(EventUtil.Finish_2048_3, "2048_Finish_3");

            var ar = new CmdEvent.GetAchvArgs() { AchvName = "ACHIEVEMENT_ID_2048_3", Progress = 100 };
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-50000, ar));
        }
        else if (count == 5) {
            EventUtil.CheckEvent(EventUtil.Finish_2048_5, "2048_Finish_5");

            var ar = new CmdEvent.GetAchvArgs() { AchvName = "ACHIEVEMENT_ID_2048_5", Progress = 100 };
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-50000, ar));
        }

        // Each 2048 gives back one undo, and the state is saved afterwards.
        SetUndo(1);
        UpdateInfo(null);

        return true;
    }

    /// <summary>
    /// Undo and return icons depend on whether a reward ad is ready, so both are refreshed when an
    /// ad becomes ready.
    /// </summary>
    private bool RewardAdReady(IEvent evt)
    {
        SetUndo(CurrentGameInfo.UndoCount);
        SetReturn();

        return true;
    }

    private bool CombineCard(IEvent evt)
    {
        var args = evt.Args as CmdEvent.CombineCardArgs;
        var card = args.Card;
        var num = card.Number;

        // The first merge into a number that has a configured reward shows a popup once per
        // number, tracked by the "Combine" + number key. 2048 is left to Combine2048.
        var reward = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetCombineReward(num);
        if (num != 2048 && reward != null) {
            if (!PlayerPrefs.HasKey("Combine" + num)) {
                PlayerPrefs.SetInt("Combine" + num, 1);

                var ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICombineBigNumber>("UI_CombineBigNumber", "UI_CombineBigNumber_" + num);
                ui.SetNumber(num, reward.count);
            }

            EventUtil.CheckEvent("Merge_" + num);
        }

        // tutorial
        if (CurrentTutorialStep == 0) {
            EventUtil.CheckEventOnce("First_Merge");

            if (args.ComboCount == 2 || args.ComboCount == 3 || args.ComboCount == 4) {
                EventUtil.CheckEventOnce("First_Combox" + args.ComboCount);
            }
        }
        else {
            if (num == 32 && Tutorials.Length > CurrentTutorialStep) {
                StartCoroutine(GetLuckyBox(card));
            }
        }

        return true;
    }

    /// <summary>
    /// Appends count random numbers to the pile, then fills the deck up to two cards from the pile
    /// front. For example, one deck card, an empty pile and count 5 leave the pile at 5, then one
    /// moves to the deck, giving two deck cards and four in the pile.
    /// </summary>
    private void AddPile(int count)
    {
        for (int i = 0; i < count; i++)
        {
            CardPile.Add(GetNextNumber());
        }

        while (Queue.Count < 2 && CardPile.Count > 0)
        {
            RefreshQueue(CardPile[0]);
            CardPile.RemoveAt(0);
        }
    }

    private bool UpdateScore(IEvent evt)
    {
        int score = (evt.Args as CmdEvent.UpdateScoreArgs).Score;

        // Points are multiplied by ScoreTimes before they are added. ScoreDelta holds the new gap
        // so Update counts the display up at that many points per second.
        CurrentGameInfo.Score += score * CurrentGameInfo.ScoreTimes;
        ScoreDelta = CurrentGameInfo.Score - ShowingScore;

        if (CurrentTutorialStep == 0) {
            // Experience uses the same multiplied points and is not given in the tutorial. On a
            // level-up, the multiplier is rebuilt from the level plus 4 while bonus turns remain,
            // matching what OnScoreBonus added.
            if (MonoBehaviourSingleton<GameUser>.GetSingleton().AddExp(score * CurrentGameInfo.ScoreTimes)) {
                CurrentLevel = MonoBehaviourSingleton<GameUser>.GetSingleton().GetCurrentLevel();
                // At the top level the labels keep showing the previous level and the top one.
                if (!MonoBehaviourSingleton<GameUser>.GetSingleton().IsLevelMax()) {
                    SetText(Txt_CurrentLevel, CurrentLevel.level.ToString());
                    SetText(Txt_NextLevel, (CurrentLevel.level + 1).ToString());
                }
                CurrentGameInfo.ScoreTimes = CurrentLevel.scoreMultiple + (CurrentGameInfo.BonusTurnCount > 0 ? 4 : 0);
                SetText(Txt_ScoreTimes, "x" + CurrentGameInfo.ScoreTimes);

                // Event cards switch on mid-game the first time the level reaches
                // EVENT_GAME_COUNT. After that, NextEventCard stays above zero and this does not
                // run again.
                if (CurrentGameInfo.NextEventCard == 0 && CurrentLevel.level >= MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.EVENT_GAME_COUNT) {
                    CurrentGameInfo.NextEventCard = CurrentGameInfo.DropCount + EventIntervals[0];
                }
            }

            MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(GameConfigDailyTask.TASKTYPE.HIGH_SCORE, (int)CurrentGameInfo.Score);
            // The total-score task gets the stored running total plus this game's score so far.
            MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(GameConfigDailyTask.TASKTYPE.TOTAL_SCORE, PlayerPrefs.GetInt("TotalScore") + (int)CurrentGameInfo.Score); 

            // The new-record animation and sound play once per game at most: they need an earlier
            // record, a score above it, and the key that Start deleted still missing.
            if (MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore > 0 && CurrentGameInfo.Score > MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore && !PlayerPrefs.HasKey("highestScore_anim")) {
                PlayerPrefs.SetInt("highestScore_anim", 1);
                Show(Txt_HighestScore_anim);

                MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/2048");
            }
        }

        if (!MonoBehaviourSingleton<GameUser>.GetSingleton().IsLevelMax())
        {
            Child[Img_LevelProgress].transform.localScale = new Vector3(MonoBehaviourSingleton<GameUser>.GetSingleton().GetLevelProgress(), 1.0f);
        }

        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());

        SetText(Txt_HighestScore, GameUtil.GetScoreString(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.highestScore));

        return false;
    }

    /// <summary>
    /// Refreshes the level labels and, below the top level, the progress bar after experience
    /// changes elsewhere.
    /// </summary>
    private bool UpdateExp(IEvent evt)
    {
        CurrentLevel = MonoBehaviourSingleton<GameUser>.GetSingleton().GetCurrentLevel();
        SetText(Txt_CurrentLevel, CurrentLevel.level.ToString());
        SetText(Txt_NextLevel, (CurrentLevel.level + 1).ToString());

        if (!MonoBehaviourSingleton<GameUser>.GetSingleton().IsLevelMax())
        {
            Child[Img_LevelProgress].transform.localScale = new Vector3(MonoBehaviourSingleton<GameUser>.GetSingleton().GetLevelProgress(), 1.0f);
        }

        return false;
    }

    private bool SwitchSkin(IEvent evt)
    {
        UIUtil.UpdateSkin(gameObject);
        return true;
    }

    private bool UpdateInfo(IEvent evt)
    {
        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());

        return false;
    }

    /// <summary>
    /// Returns null during the tutorial, so no tutorial state is passed on as a snapshot. Otherwise
    /// the deep clone's board, deck, tray and pile lists are replaced with the live UI state, with
    /// the deck listed head first.
    /// </summary>
    private GameInfo GetInfo()
    {
        if (CurrentTutorialStep > 0)
        {
            return null;
        }

        GameInfo info = Serializer.DeepClone(CurrentGameInfo);
        info.Boards.Clear();
        Boards.ForEach((UIBoard b) =>
        {
            info.Boards.Add(b.GetInfo());
        });

        info.DeckCards.Clear();
        foreach (UICard c in Queue)
        {
            info.DeckCards.Add(c.GetCardInfo());
        }

        info.FuncCards.Clear();
        foreach (UICard c in FuncCards)
        {
            info.FuncCards.Add(c.GetCardInfo());
        }

        info.CardPile.Clear();
        info.CardPile.AddRange(CardPile);
        return info;
    }

    private bool ResetRefresh(IEvent evt)
    {
        SetRefresh(DEFAULT_REFRESH_COUNT);
        return false;
    }

    private bool OnResetUndo(IEvent evt)
    {
        SetUndo(1);
        return false;
    }

    private bool OnAddPile(IEvent evt)
    {
        // Each add-pile card adds five numbers.
        StartCoroutine(AddingPile((evt.Args as CmdEvent.AddPileArgs).Card, 5));
        return false;
    }

    private bool OnNumberUp(IEvent evt)
    {
        Boards.ForEach((UIBoard b) =>
        {
            // Each board gets half the number of the card that triggered the event.
            b.UpgradeNumber((evt.Args as CmdEvent.NumberUpArgs).Card.Number / 2);
        });
        return false;
    }

    /// <summary>
    /// A bonus lasts 10 drops and adds 4 to the multiplier. OnEndDrag counts the drops down and
    /// takes the 4 back when the count reaches zero.
    /// </summary>
    private bool OnScoreBonus(IEvent evt)
    {
        CurrentGameInfo.BonusTurnCount += 10;
        CurrentGameInfo.ScoreTimes += 4;
        SetText(Txt_ScoreTimes, "x" + CurrentGameInfo.ScoreTimes);
        GetChildComponent<Animator>(Txt_ScoreTimes).SetTrigger("start");
        return false;
    }

    /// <summary>
    /// IsAddingPile holds back CheckGameOver and undo for the 1.2 s animation. The game-over check
    /// runs only after the cards have been dealt.
    /// </summary>
    private IEnumerator AddingPile(UICard card, int count)
    {
        IsAddingPile = true;
        Vector3 pos = card.transform.position;
        GameObject o = UIUtil.LoadUI("Item_drawCardAnim", pos);
        o.GetComponentInChildren<Text>().text = "+" + count;
        yield return new WaitForSeconds(1.200f);
        Destroy(o);
        AddPile(count);
        IsAddingPile = false;
        CheckGameOver();
    }

    private bool OnReturnPile(IEvent evt)
    {
        CmdEvent.ReturnPileArgs args = evt.Args as CmdEvent.ReturnPileArgs;
        StartCoroutine(ReturningCard(args.OriginCard, args.Card));
        return false;
    }

    /// <summary>
    /// Turns the returned card into the deck head. After the animation, the old head's values move
    /// into the second slot and originCard's values go into the head object, so the old second
    /// card's values are overwritten. Both deck slots must be filled. The head stops accepting
    /// presses until the end.
    /// </summary>
    private IEnumerator ReturningCard(UICard originCard, UICard card)
    {
        IUIEventTriggerListener.Get(Queue.First().gameObject).onDown = null;
        yield return new WaitForSeconds(0.5f);
        originCard.transform.SetParent(transform);
        originCard.Type = card.Type;
        originCard.Number = card.Number;
        originCard.SubNumber = card.SubNumber;
        originCard.PlayAnim(UICard.TRIGGER_COMBINE);
        Destroy(card.gameObject);
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(originCard.gameObject, Child[Plh_Card1].transform.position, 0.5f);
        yield return new WaitForSeconds(0.5f);
        IEnumerator<UICard> enumer = Queue.GetEnumerator();
        enumer.MoveNext();
        UICard card1 = enumer.Current;
        enumer.MoveNext();
        UICard card2 = enumer.Current;
        card2.Clone(card1);
        card2.UpdateCard();
        card1.Clone(originCard);
        card1.UpdateCard();
        Destroy(originCard.gameObject);
        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
        IUIEventTriggerListener.Get(Queue.First().gameObject).onDown = OnStartDrag;
    }

    /// <summary>
    /// Only stores the count. Refresh has no counter shown on this screen.
    /// </summary>
    private void SetRefresh(int count)
    {
        CurrentGameInfo.RefreshCount = count;
    }

    private void SetUndo(int count)
    {
        CurrentGameInfo.UndoCount = count;

        // The counter is hidden only when no undo is left, a reward ad is ready and a snapshot to
        // undo exists. In every other state it shows, with 0 when none are left.
        bool show = CurrentGameInfo.UndoCount > 0 || !MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady || MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Last == null;
        Show(Img_noUndo, show);
        Show(Txt_Undo, show);
        SetText(Txt_Undo, CurrentGameInfo.UndoCount > 0 ? CurrentGameInfo.UndoCount.ToString() : "0");
    }

    /// <summary>
    /// Three states. Before any return this game, the recycle icon shows "1". Once the cooldown set
    /// in ReturnCard has passed, the video icon shows if a reward ad is ready, otherwise the
    /// recycle icon with "0". While the cooldown is still running, the recycle icon shows "0".
    /// </summary>
    private void SetReturn()
    {
        if (!CurrentGameInfo.HasReturned)
        {
            Show(Img_recycle, true);
            Show(Img_video, false);

            Show(Txt_cardPile, true);
            SetText(Txt_cardPile, "1");
        }
        else if (CurrentGameInfo.DropCount >= CurrentGameInfo.NextReturnCard)
        {
            Show(Img_video, MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady);
            Show(Img_recycle, !MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady);

            Show(Txt_cardPile, !MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady);
            SetText(Txt_cardPile, "0");
        }
        else
        {
            Show(Img_recycle, true);
            Show(Img_video, false);

            Show(Txt_cardPile, true);
            SetText(Txt_cardPile, "0");
        }
    }

    /// <summary>
    /// At tutorial step 8 the finger comes back, pointing at the last card of board 0 once the
    /// merge it was waiting for has finished.
    /// </summary>
    private bool FinishCombine(IEvent evt)
    {
        if (CurrentTutorialStep == 8)
        {
            TutorialFinger.SetActive(true);

            TargetBoard = Boards[0];

            ResetFinger(TargetBoard.Cards.Last().transform.position);
        }

        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
        CheckGameOver();

        return false;
    }

    /// <summary>
    /// The type comes from the event and its number from UICard.GetFuncCardNumber.
    /// </summary>
    private bool OnAddFuncCard(IEvent evt)
    {
        if (FuncCards.Count == MAX_FUNC_CARDS)
        {
            Destroy(FuncCards[0].gameObject);
            FuncCards.RemoveAt(0);
        }

        UICard.TYPE type = (evt.Args as CmdEvent.AddFuncCardArgs).Type;
        int number = UICard.GetFuncCardNumber(type);

        AddFuncCard(type, number);

        return false;
    }

    private void AddFuncCard(UICard.TYPE type, int number, bool playAnim = true)
    {
        // The first card of each function type in normal play opens its info panel once, tracked
        // by the "Card" + type key.
        if (CurrentTutorialStep == 0 && type != UICard.TYPE.NUMBER && !PlayerPrefs.HasKey("Card" + type)) {
            PlayerPrefs.SetInt("Card" + type, 1);

            var ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICardInfo>("UI_CardInfo");
            ui.SetCardType(type);
        }

        UICard card = GetOneCard(Child[Plh_FunCards].transform, number, type);

        if(playAnim)
        {
            card.PlayAnim("Drop");
        }
        IUIEventTriggerListener.Get(card.gameObject).onDown = OnStartDrag;
        IUIEventTriggerListener.Get(card.gameObject).onUp = OnEndDrag;
        IUIEventTriggerListener.Get(card.gameObject).onClick = OnClickCard;
        FuncCards.Add(card);

        SetText(Txt_FuncNumber, "(" + FuncCards.Count + ")");

        // 功能卡引导
        if (FuncCards.Count > 1 && !PlayerPrefs.HasKey("TutorialFuncCard")) {
            Show(Plh_tutorial);
            Show(Img_arrow_1, false);
            Show(Img_arrow_2);
            SetText(Txt_tutorial, "tutorial_12");

            var finger = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIFinger>("UI_Tutorialfuncard");
            finger.transform.position = Child[Plh_FunCards].transform.position;
        }
    }

    private bool Relive(IEvent evt)
    {
        StartCoroutine(ReliveAnim());
        return false;
    }

    /// <summary>
    /// Clears the boards with fireworks before refilling the refresh and undo counts and saving.
    /// IsGameOver blocks input for the whole animation.
    /// </summary>
    private IEnumerator ReliveAnim()
    {
        // Boards are polled every frame until none reports IsInAction.
        IsGameOver = true;
        foreach (UIBoard b in Boards)
        {
            StartCoroutine(b.Fireworks(0.000f, 4, false));
        }
        while (Boards.Find((UIBoard b) =>
        {
            return b.IsInAction;
        }) != null)
        {
            yield return null;
        }

        SetRefresh(DEFAULT_REFRESH_COUNT);
        SetUndo(1);
        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
        IsGameOver = false;
    }

    /// <summary>
    /// Picks up the pressed card unless input is blocked. The card's slot is moved to the last
    /// sibling so the dragged card draws above the other UI.
    /// </summary>
    private void OnStartDrag(GameObject go, BaseEventData eventData)
    {
        if (IsGameOver || IsBlockDrag)
        {
            return;
        }

        SelectedCard = go.GetComponent<UICard>();
        SelectedPoint = Input.mousePosition;

        if (FuncCards.Contains(SelectedCard))
        {
            // While the function-card finger widget is open, function cards cannot be dragged. The
            // player has to tap the tray, which closes that hint.
            if (MonoBehaviourSingleton<UISystem>.GetSingleton().getWidgetByKey<IUIWidget>("UI_Tutorialfuncard") != null) {
                SelectedCard = null;
            }
            else {
                Child[Plh_FunCards].transform.SetAsLastSibling();
            }
        }
        else
        {
            Child[Plh_Card1].transform.SetAsLastSibling();
        }
        // In the tutorial a drag is allowed only while the finger is visible and only with the
        // kind of card that entry max(0, step - 2) names.
        if (CurrentTutorialStep > 0)
        {
            if (!TutorialFinger.activeSelf) {
                SelectedCard = null;
            }
            else if (Tutorials[Mathf.Max(0, CurrentTutorialStep - 2)].FromCard == TUTORIAL_FROM_CARD.FUNCTION)
            {
                if (SelectedCard.Type == UICard.TYPE.NUMBER)
                    SelectedCard = null;
            }
            else
            {
                if (SelectedCard.Type != UICard.TYPE.NUMBER)
                    SelectedCard = null;
            }
        }
    }

    /// <summary>
    /// Three outcomes: a deck card over the pile is returned, a card over no board snaps back, and
    /// a card over a board is placed there and starts the drop bookkeeping.
    /// </summary>
    private void OnEndDrag(GameObject go, BaseEventData eventData)
    {
        if (SelectedCard == null)
        {
            return;
        }

        UICard card = SelectedCard;
        SelectedCard = null;

        // Returning works only with a second deck card that can take its place. After the one free
        // return has been used, the card snaps back and, if the video option shows, a five-second
        // hint explains it.
        if (TargetBoard == null && !FuncCards.Contains(card) && CardPileCollder.bounds.Intersects(card.Collider.bounds))
        {
            card.transform.localPosition = Vector3.zero;
            if (Queue.Count > 1)
            {
                if (CurrentGameInfo.HasReturned)
                {
                    if (Child[Img_video].activeSelf) {
                        Show(Plh_tutorial_return, true);
                        SetText(Txt_tutorial_return, "tutorial_13");
                        StartCoroutine(TryCloseTutReturn(5.0f));
                    }
                }
                else
                {
                    ReturnCard(card);
                }
                if (CurrentTutorialStep > 0)
                {
                    CheckTutorial(TUTORIAL_TRIGGER_TYPE.PUT_PILE);
                    CurrentTutorialStep++;
                }
            }
        }
        else if (SelectedBoard1 == null)
        {
            card.transform.localPosition = Vector3.zero;
        }
        else
        {
            // The undo snapshot is taken before this drop, and only when no board is busy, so undo
            // never captures a state in the middle of an animation.
            if (Boards.Find((UIBoard b) =>
            {
                return b.IsCombining || b.IsInAction;
            }) == null)
            {
                MonoBehaviourSingleton<GameUser>.GetSingleton().SetLastInfo(GetInfo());
                SetUndo(CurrentGameInfo.UndoCount);
            }

            // function card usage
            if (CurrentTutorialStep == 0) {
                EventUtil.CheckEvent(UICard.NAMES[(int)card.Type] + "_Use");
                if (card.Type == UICard.TYPE.DUPLICATE) {
                    EventUtil.CheckEvent(EventUtil.Super_Use, "Super_Use");
                }
            }

            // The combo counter restarts at 1 for each new drop.
            SelectedBoard1.ComboCount = 1;
            SelectedBoard1.AddCard(card, true, true, true);
            SelectedBoard1 = null;

            MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/drop");

            // DropCount drives the schedules below (return cooldown, lucky box, event card,
            // special card), so it must rise before they are checked.
            CurrentGameInfo.DropCount++;
            SetReturn();
            SetUndo(CurrentGameInfo.UndoCount);
            // Strictly greater: with NextLuckyboxCard 10 the box is tried from drop 11 on, on
            // every drop until TryGenLuckyBox succeeds.
            if (CurrentGameInfo.DropCount > CurrentGameInfo.NextLuckyboxCard)
            {
                TryGenLuckyBox(new IEvent((int)EVENT.GEN_LUCKYBOX, new CmdEvent.GenLuckyBoxArgs() { Card = card }));
            }
            Boards.ForEach((UIBoard b) =>
            {
                b.UpdateTurn();
            });

            TryGenEventCard();

            if (CurrentGameInfo.BonusTurnCount > 0)
            {
                CurrentGameInfo.BonusTurnCount--;
                if (CurrentGameInfo.BonusTurnCount == 0)
                {
                    CurrentGameInfo.ScoreTimes -= 4;
                    SetText(Txt_ScoreTimes, "x" + CurrentGameInfo.ScoreTimes);
                    GetChildComponent<Animator>(Txt_ScoreTimes).SetTrigger("blink");
                }
            }
            // The placed card now belongs to the board, so it no longer accepts deck press and
            // release handlers.
            IUIEventTriggerListener.Get(card.gameObject).onDown = null;
            IUIEventTriggerListener.Get(card.gameObject).onUp = null;
            if (!FuncCards.Contains(card))
            {
                // The replacement comes from the pile front while one exists, otherwise it is
                // random. Only drops served from the pile advance the tutorial. GetNextCard may
                // turn the replacement into a special card.
                int number = 0;
                if (CardPile.Count > 0)
                {
                    number = CardPile[0];
                    CardPile.RemoveAt(0);
                    if (CurrentTutorialStep > 0)
                    {
                        Debug.Log("TutorialStep:" + CurrentTutorialStep);
                        CheckTutorial(TUTORIAL_TRIGGER_TYPE.PUT_NUMBER);
                        CurrentTutorialStep++;
                    }
                }
                else
                {
                    number = GetNextNumber();
                }
                // The card that was dropped is the deck head, because only the head is draggable,
                // so Dequeue removes it.
                Queue.Dequeue();
                RefreshQueue(GetNextCard(number));
                MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/sendcard");
            }
            else
            {
                if (CurrentTutorialStep > 0)
                {
                    CheckTutorial(TUTORIAL_TRIGGER_TYPE.PUT_FUNC);
                    CurrentTutorialStep++;
                }
                FuncCards.Remove(card);
                SetText(Txt_FuncNumber, "(" + FuncCards.Count + ")");
            }
            MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
            CheckGameOver();
        }
    }

    /// <summary>
    /// Hides the return hint once v seconds have passed, checking Time.time every frame.
    /// </summary>
    private IEnumerator TryCloseTutReturn(float v) {
        float tm = Time.time;

        while (Time.time - tm < v) {
            yield return null;
        }

        Show(Plh_tutorial_return, false);
    }

    /// <summary>
    /// Works only when the trigger matches the entry for the step being completed (index step - 1).
    /// The PUT_FUNC entry ends the tutorial, a NONE target hides the hint and finger, and any other
    /// entry points the finger at a board or at the pile.
    /// </summary>
    private void CheckTutorial(TUTORIAL_TRIGGER_TYPE triggerType)
    {
        TutorialStep step = Tutorials[CurrentTutorialStep - 1];
        if (step.TriggerType == triggerType)
        {
            if (step.HintText != null)
            {
                SetText(Txt_tutorial, step.HintText);
            }
            if (step.TriggerType == TUTORIAL_TRIGGER_TYPE.PUT_FUNC)
            {
                if (!PlayerPrefs.HasKey("FinishTutorial")) {
                    PlayerPrefs.SetInt("FinishTutorial", 1);
                    EventUtil.CheckEvent("zgv1x1", "Guide_Finish");
                } 
                Show(Plh_tutorial, false);
                Destroy(TutorialFinger.GetComponent<iTween>());
                TutorialFinger.SetActive(false);
                UI_TutorialInfoBase tutorialInfoUI = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UI_TutorialInfoBase>("UI_TutorialInfo", string.Empty);
                tutorialInfoUI.Show("Btn_Ok", false);
                tutorialInfoUI.SetText("Txt_title", "tutorial_1");
                tutorialInfoUI.SetText("Txt_content", "tutorial_10");
                tutorialInfoUI.AddButtonOnClick("Btn_Ok", () =>
                {
                    MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
                    MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIMain>(UI_Main);
                });

                StartCoroutine(TutorialStep1(tutorialInfoUI));
            }
            else if(step.TargetType == TUTORIAL_TARGET_TYPE.NONE)
            {
                Show(Plh_tutorial, false);
                TutorialFinger.SetActive(false);
            }
            else
            {
                TargetBoard = step.TargetType == TUTORIAL_TARGET_TYPE.BOARD ? Boards[step.TargetBoard] : null;
                if(TargetBoard != null)
                {
                    ResetFinger(TargetBoard.Cards.Last().transform.position);
                }
                else
                {
                    ResetFinger(Child[Img_CardPile].transform.position);
                }
                // When a function card is next, the finger starts at the tray instead of the deck
                // and loops to the target board. TargetBoard cannot be null here, because
                // Tutorials has no entry that pairs FUNCTION with PILE.
                if (step.FromCard == TUTORIAL_FROM_CARD.FUNCTION)
                {
                    Show(Img_arrow_1, false);
                    Show(Img_arrow_2, true);
                    Destroy(TutorialFinger.GetComponent<iTween>());
                    TutorialFinger.transform.position = Child[Plh_FunCards].transform.position;

                    iTween.MoveTo(TutorialFinger, iTween.Hash("position", TargetBoard.Cards.Last().transform.position, "time", 1.5f, "looptype", "loop", "delay", 0.5f));
                }
            }
        }
    }

    /// <summary>
    /// The cooldown is read with the count before it is raised. With intervals {10, 20}, a first
    /// return at drop 7 makes return available again from drop 17, and later returns use 20.
    /// </summary>
    private void ReturnCard(UICard card)
    {
        CurrentGameInfo.NextReturnCard = CurrentGameInfo.DropCount + ReturnIntervals[Math.Min(ReturnIntervals.Length - 1, CurrentGameInfo.ReturnCount)];
        CurrentGameInfo.ReturnCount++;
        Queue.Dequeue();
        if (CardPile.Count > 0)
        {
            RefreshQueue(CardPile[0]);
            CardPile.RemoveAt(0);
        }
        else
        {
            RefreshQueue(GetNextNumber());
        }
        Destroy(card.gameObject);
        CurrentGameInfo.HasReturned = true;
        SetReturn();
        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
    }

    /// <summary>
    /// StopAllCoroutines ends every coroutine on this component, not only earlier finger moves, so
    /// this also stops any other coroutine running here at that moment.
    /// </summary>
    private void ResetFinger(Vector3 position)
    {
        StopAllCoroutines();
        StartCoroutine(_ResetFinger(position));
    }

    /// <summary>
    /// Keeping the finger inactive for one frame before the new loop makes the move start again
    /// from the deck slot.
    /// </summary>
    private IEnumerator _ResetFinger(Vector3 position)
    {
        Destroy(TutorialFinger.GetComponent<iTween>());
        TutorialFinger.transform.position = Child[Plh_Card1].transform.position;
        TutorialFinger.SetActive(false);
        yield return null;
        TutorialFinger.SetActive(true);
        iTween.MoveTo(TutorialFinger, iTween.Hash("position", position, "time", 1.5f, "looptype", "loop", "delay", 0.5f));
    }

    /// <summary>
    /// A number of 0 or less adds no card but still moves the current head into place.
    /// </summary>
    private void RefreshQueue(int number)
    {
        RefreshQueue(number > 0 ? GetOneCard(Child[Plh_Card0].transform, number) : null);
    }

    /// <summary>
    /// New cards join the back of the deck. The head then receives the drag handlers, is moved
    /// under Plh_Card1 and slides there over 0.5 s.
    /// </summary>
    private void RefreshQueue(UICard card)
    {
        if (card != null)
        {
            card.GetComponent<Animator>().SetTrigger("Show");
            Queue.Enqueue(card);
        }
        if (Queue.Count > 0)
        {
            UICard t = Queue.Peek();
            IUIEventTriggerListener.Get(t.gameObject).onDown = OnStartDrag;
            IUIEventTriggerListener.Get(t.gameObject).onUp = OnEndDrag;
            t.transform.SetParent(Child[Plh_Card1].transform);
            iTween.MoveTo(t.gameObject, Child[Plh_Card1].transform.position, 0.5f);
        }
    }

    private void OnClickCard(GameObject go, BaseEventData eventData)
    {
        // Counts as a tap only if the pointer barely moved since the press. The last card slides
        // aside, and iTween then calls ShiftCards by its string name on this object, so renaming
        // that method breaks the rotation.
        if (Vector2.Distance(SelectedPoint, Input.mousePosition) < FUNCTION_CARD_THREHOLD && FuncCards.Count > 1)
        {
            iTween.MoveAdd(FuncCards.Last().gameObject, iTween.Hash("amount", new Vector3(-0.3f, 0.0f), "time", 0.2f, "oncomplete", "ShiftCards", "oncompletetarget", gameObject));
        }

        if (!PlayerPrefs.HasKey("TutorialFuncCard")) {
            PlayerPrefs.SetInt("TutorialFuncCard", 1);
            Show(Plh_tutorial, false);
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialfuncard");
        }
    }

    /// <summary>
    /// The last tray card goes back to its slot position and becomes the first sibling.
    /// GameUtil.ShiftList then reorders FuncCards.
    /// </summary>
    private void ShiftCards()
    {
        FuncCards.Last().transform.localPosition = Vector3.zero;
        FuncCards.Last().gameObject.transform.SetAsFirstSibling();
        GameUtil.ShiftList(FuncCards);
    }

    private void TryGenFuncCards(UICard card)
    {
        if (CurrentTutorialStep > 0)
        {
            return;
        }

        // Outside the tutorial, a roll below envNum out of Random.Next(70) starts the
        // function-card reward. With envNum 1 that is 1 chance in 70.
        int envNum = 1;
        if (Random.Next(70) < envNum)
        {
            StartCoroutine(GetFuncCards(card));
        }
    }

    private IEnumerator GetFuncCards(UICard card)
    {
        Vector3 pos = card.transform.position;
        GameObject go = UIUtil.LoadUI("EF_08", pos);
        yield return new WaitForSeconds(0.5f);

        Destroy(go);
        go = UIUtil.LoadUI("EF_03", pos);
        iTween.MoveTo(go, Child[Plh_FunCards].transform.position, 1.0f);
        yield return new WaitForSeconds(0.6f);

        Destroy(go);

        GenFuncCards();
    }

    /// <summary>
    /// Nothing changes while a box is already held, during the tutorial, or while no reward ad is
    /// ready. NextLuckyboxCard stays as it was, so OnEndDrag tries again on the next drop. The
    /// count rises before the interval index is read.
    /// </summary>
    private bool TryGenLuckyBox(IEvent evt)
    {
        if (CurrentGameInfo.HasLuckybox || CurrentTutorialStep > 0) {
            return true;
        }
        if (!MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady) {
            return true;
        }

        CurrentGameInfo.LUckyboxCount++;
        CurrentGameInfo.NextLuckyboxCard = CurrentGameInfo.DropCount + LuckyboxIntervals[Math.Min(LuckyboxIntervals.Length - 1, CurrentGameInfo.LUckyboxCount)];
        UICard card = (evt.Args as CmdEvent.GenLuckyBoxArgs).Card;
        CurrentGameInfo.HasLuckybox = true;
        StartCoroutine(GetLuckyBox(card));
        return true;
    }

    /// <summary>
    /// Plays an effect at the card, flies a second effect to the lucky-box button, and then swaps
    /// the Img_lihe icon for the button. In the tutorial a finger also points at the button.
    /// </summary>
    private IEnumerator GetLuckyBox(UICard card)
    {
        Vector3 pos = card.transform.position;
        GameObject go = UIUtil.LoadUI("EF_08", pos);
        yield return new WaitForSeconds(0.5f);

        Destroy(go);
        go = UIUtil.LoadUI("EF_03", pos);
        iTween.MoveTo(go, Child[Btn_LuckyBox].transform.position, 1.0f);
        yield return new WaitForSeconds(0.6f);

        Destroy(go);
        Show(Img_lihe, false);
        Show(Btn_LuckyBox, true);
        if (CurrentTutorialStep > 0)
        {
            UIFinger finger = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIFinger>("UI_Tutorialfuncard", string.Empty);
            finger.transform.position = Child[Btn_LuckyBox].transform.position;
        }
    }

    private void ShowEventBtn() {
        Show(Btn_Event, true);

        for (int i = 0; i < EVENT_IMAGES.Length; i++) {
            Show(EVENT_IMAGES[i], i == CurrentGameInfo.EventCard);
        }
    }

    /// <summary>
    /// Works at two moments. Three drops before NextEventCard it picks the event type and shows the
    /// button. On the due drop it reschedules, blocks dragging and plays the button animation,
    /// whose end starts GenEventCard.
    /// </summary>
    private void TryGenEventCard() {
        if (CurrentGameInfo.NextEventCard > 0) {
            if (CurrentGameInfo.NextEventCard == CurrentGameInfo.DropCount + 3) {
                List<int> ranList = new List<int>() { 1, 2 , 3};
                CurrentGameInfo.EventCard = GameUtil.RandomOne(ranList);
                if (CurrentGameInfo.EventCard == 0) {
                    CurrentGameInfo.EventCardNum = 2 << (GameUtil.Random.Next(6));
                }

                ShowEventBtn();

                // Each event type shows its pointing hint once, tracked by the "tutorial_event" +
                // type key.
                if (!PlayerPrefs.HasKey("tutorial_event" + CurrentGameInfo.EventCard)) {
                    PlayerPrefs.SetInt("tutorial_event" + CurrentGameInfo.EventCard, 1);

                    var finger = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIFinger>("UI_Tutorialfuncard");
                    finger.transform.position = Child[Btn_Event].transform.position;

                    finger.Show(Plh_tutorial);
                    finger.SetText(Txt_tutorial, "tutorial_" + (EVENT_CARD)CurrentGameInfo.EventCard);
                }
            }
            else if (CurrentGameInfo.NextEventCard == CurrentGameInfo.DropCount) {
                // EventCardCount rises before it is used as an index, so the second event waits
                // EventIntervals[1] drops, and the last entry repeats after that.
                CurrentGameInfo.NextEventCard = CurrentGameInfo.DropCount + EventIntervals[Math.Min(EventIntervals.Count - 1, ++CurrentGameInfo.EventCardCount)];

                IsBlockDrag = true;
                MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialfuncard");
                // A copy of the event button is loaded only to play its animation, with the same
                // event image visible.
                GameObject anim = UIUtil.LoadUI(Btn_Event, Vector3.zero);
                IUIWidget ui = anim.AddComponent<IUIWidget>();
                ui.Install(EVENT_IMAGES);
                for (int i = 0; i < EVENT_IMAGES.Length; i++) {
                    ui.Show(EVENT_IMAGES[i], i == CurrentGameInfo.EventCard);
                }

                anim.GetComponent<AnimateEvent>().onAnimateFinish = () =>
                {
                    Destroy(anim);

                    StartCoroutine(GenEventCard());
                };
            }
        }
    }

    /// <summary>
    /// Only boards that are neither full nor empty can be chosen. With no candidate, dragging is
    /// enabled again and nothing else happens. Otherwise the chosen board must be idle before the
    /// insert starts.
    /// </summary>
    private IEnumerator PushEventCard() {
        EnableDragCard(false);

        List<UIBoard> ranArr = new List<UIBoard>();
        for (int i = 0; i < Boards.Count; i++) {
            if (!Boards[i].IsFull() && !Boards[i].IsEmpty()) {
                ranArr.Add(Boards[i]);
            }
        }

        if (ranArr.Count == 0) {
            EnableDragCard(true);

            Debug.Log("UIMain.PushEventCard: No Selected.");
            yield break;
        }

        UIBoard ranBoard = ranArr[GameUtil.Random.Next(ranArr.Count)];
        while(!ranBoard.IsIdle) {
            yield return null;
        }

        StartCoroutine(FirePushEventCard(ranBoard));
    }

    /// <summary>
    /// Each board in turn is waited on until it is idle, so the swap starts only when every board
    /// is idle.
    /// </summary>
    private IEnumerator SwapEventCard() {
        EnableDragCard(false);

        for (int i = 0; i < Boards.Count; i++) {
            while (!Boards[i].IsIdle) {
                yield return null;
            }
        }

        StartCoroutine(FireSwapEventCard());
    }

    /// <summary>
    /// Collects every card from every non-empty board and picks two distinct cards, which may be on
    /// the same board. The board for each card is its transform's parent. Fewer than two cards
    /// cancels the swap.
    /// </summary>
    private IEnumerator FireSwapEventCard() {
        List<UICard> ranCardArr = new List<UICard>();
        for (int i = 0; i < Boards.Count; i++) {
            if (!Boards[i].IsIdle) {
                Debug.LogError("UIMain.FireSwapEventCard Err: " + Boards[i].name);
            }

            if (!Boards[i].IsEmpty()) {
                ranCardArr.AddRange(Boards[i].Cards);
            }
        }

        if (ranCardArr.Count < 2) {
            EnableDragCard(true);

            Debug.Log("UIMain.FireSwapEventCard: No Selected.");
            yield break;
        }

        int ranNum = GameUtil.Random.Next(ranCardArr.Count);
        UICard card1 = ranCardArr[ranNum];
        ranCardArr.RemoveAt(ranNum);

        ranNum = GameUtil.Random.Next(ranCardArr.Count);
        UICard card2 = ranCardArr[ranNum];
        ranCardArr.RemoveAt(ranNum);

        UIBoard board1 = card1.transform.parent.GetComponent<UIBoard>();
        UIBoard board2 = card2.transform.parent.GetComponent<UIBoard>();
        board1.SwapEventCard(card1, board2, card2);

        while (board1.IsInAction || board2.IsInAction) {
            yield return null;
        }

        EnableDragCard(true);
    }

    /// <summary>
    /// Inserts the card, waits until the board reports IsInAction, then enables dragging and checks
    /// for game over.
    /// </summary>
    private IEnumerator FirePushEventCard(UIBoard ranBoard) {
        ranBoard.InsertPushEventCard();

        while (!ranBoard.IsInAction) {
            yield return null;
        }

        EnableDragCard(true);
        CheckGameOver();
    }

    private void EnableDragCard(bool isEnable) {
        IsBlockDrag = !isEnable;
    }

    /// <summary>
    /// The effect is applied only after every board is idle.
    /// </summary>
    private IEnumerator GenEventCard() {

        // 清理等待
        UIBoard opBoard = Boards.Find((b) => { return !b.IsIdle; });
        while (opBoard != null) {
            yield return null;

            opBoard = Boards.Find((b) => { return !b.IsIdle; });
        }

        Show(Btn_Event, false);

        EVENT_CARD card = (EVENT_CARD)CurrentGameInfo.EventCard;
        switch (card) {
            // Every card whose Number or SubNumber equals EventCardNum freezes for FROZEN_TURN
            // turns.
            case EVENT_CARD.FROZEN: { // Freeze
                    int targetNum = CurrentGameInfo.EventCardNum;
                    Boards.ForEach((b) => {
                        b.Cards.FindAll((c) => { return c.Number == targetNum || c.SubNumber == targetNum; }).ForEach((c) => {
                            c.FrozenTurn = MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.FROZEN_TURN;
                            c.Show("Img_Frozen", true);
                        });
                    });
                    MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
                    IsBlockDrag = false;
                }
                break;
            case EVENT_CARD.LOCK: { // Lock
                    Boards[GameUtil.Random.Next(Boards.Count)].Lock();
                    MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
                    CheckGameOver();
                    IsBlockDrag = false;
                }
                break;
            // PUSH and SWAP enable dragging again themselves when they finish.
            case EVENT_CARD.PUSH: { // Insert
                    StartCoroutine(PushEventCard());
                }
                break;
            case EVENT_CARD.SWAP: { // Swap
                    StartCoroutine(SwapEventCard());
                }
                break;
        }
    }

    /// <summary>
    /// Deferred while any board combines or the pile is being added. The game is over when the deck
    /// is empty or when every board reports IsFull for the head card. HasRelive is written here.
    /// </summary>
    private void CheckGameOver()
    {
        if (Boards.Find((UIBoard b) =>
        {
            return b.IsCombining;
        }) != null || IsAddingPile)
        {
            return;
        }

        bool isOver = Queue.Count == 0;
        if (!isOver)
        {
            isOver = true;
            foreach (UIBoard b in Boards)
            {
                if (!b.IsFull(Queue.Peek()))
                {
                    isOver = false;
                    break;
                }
            }
        }

        if (isOver)
        {
            if (SelectedCard != null)
            {
                SelectedCard.transform.localPosition = Vector3.zero;
                SelectedCard = null;
            }
            StartCoroutine(GameOver());
            CurrentGameInfo.HasRelive = true;
        }
    }

    /// <summary>
    /// Fireworks start on each board after a random 0 to 2 second delay. Once every board is idle,
    /// an interstitial ad plays, and its callback opens the game-over screen and updates the daily
    /// tasks.
    /// </summary>
    private IEnumerator GameOver()
    {
        IsGameOver = true;
        Boards.ForEach((UIBoard b) =>
        {
            float delay = (float)(Random.NextDouble() * 2.0f);
            StartCoroutine(b.Fireworks(delay, 0, false));
        });

        while (true)
        {
            bool show = false;
            foreach (UIBoard b in Boards)
            {
                show |= b.IsInAction;
            }
            if (show)
            {
                yield return null;
            }
            else
            {
                break;
            }
        }

        MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().ShowInterstitialAd("Restart", "Restart_Click", () => {
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIGameOver>("UI_GameOver");

            MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().UpdateTask(GameConfigDailyTask.TASKTYPE.FINISH_GAME, 1, -1, true); 
            MonoBehaviourSingleton<DailyTaskMgr>.GetSingleton().ResetOneGame();
        });
    }

    public static UICard GetOneCard(Transform parent, CardInfo info)
    {
        return GetOneCard(parent, info.Number, (UICard.TYPE)info.Type, info.SubNumber, info.FrozenTurn);
    }

    /// <summary>
    /// Creates a card under parent, keeping its local placement (SetParent with worldPositionStays
    /// false), copies the fields into it and redraws it.
    /// </summary>
    public static UICard GetOneCard(Transform parent, int number, UICard.TYPE type = UICard.TYPE.NUMBER, int subNumber = 0, int frozenTurn = 0)
    {
        UICard card = UIUtil.LoadUI("UI_Card", Vector3.zero).AddComponent<UICard>();
        card.transform.SetParent(parent, false);
        card.Type = type;
        card.Number = number;
        card.SubNumber = subNumber;
        card.FrozenTurn = frozenTurn;
        card.UpdateCard();
        return card;
    }

    /// <summary>
    /// A special card replaces a plain number only after DropCount has passed NextSpecialCard and
    /// at least one special is unlocked. The special type is then picked at random from the
    /// unlocked ones, and the next one is scheduled.
    /// </summary>
    private UICard GetNextCard(int number)
    {
        UICard.TYPE type = UICard.TYPE.NUMBER;
        if (CurrentGameInfo.NextSpecialCard < CurrentGameInfo.DropCount && MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.UnlockedSpecials.Count > 0)
        {
            CurrentGameInfo.SpecialCount++;
            CurrentGameInfo.NextSpecialCard = CurrentGameInfo.DropCount + GameUtil.Random.Next(SpecialIntervals[0], SpecialIntervals[1]);
            type = (UICard.TYPE)GameUtil.RandomOne(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.UnlockedSpecials);
        }

        return GetOneCard(Child[Plh_Card0].transform, number, type);
    }

    /// <summary>
    /// Weights drift toward their end values as cards are drawn. With start {60, 30}, end {40, 40},
    /// step {2, 1} and CardCount 25, stepCount is 2 and the weights are 56 and 32. Then r &lt; 56
    /// picks 2 or 4, r from 56 to 87 picks 8 or 16, and the remaining 12 values give 32 or 64.
    /// </summary>
    private int GetNextNumber()
    {
        int stepCount = CurrentGameInfo.CardCount / SMALL_NUMBERS_STEP;
        groupWeight[0] = (int)Mathf.MoveTowards(GROUP_WEIGHT[0], GROUP_END_WEIGHT[0], stepCount * GROUP_STEP[0]);
        groupWeight[1] = (int)Mathf.MoveTowards(GROUP_WEIGHT[1], GROUP_END_WEIGHT[1], stepCount * GROUP_STEP[1]);

        int r = Random.Next(100);
        int number = NUMBERS_GROUP[2, (Random.Next(2))];
        for (int i = 0; i < 2; i++)
        {
            if (r < groupWeight[i])
            {
                number = NUMBERS_GROUP[i, (Random.Next(2))];
                break;
            }
            r -= groupWeight[i];
        }

        ++CurrentGameInfo.CardCount;

        if (number == 64) {
            Debug.Log("..");
        }

        return number;
    }

    /// <summary>
    /// While a card is dragged it follows the pointer with a fixed upward offset, and the first
    /// board whose collision test passes becomes the drop target.
    /// </summary>
    private void Update()
    {
        if (SelectedCard != null)
        {
            // A function card stays put until the pointer has moved at least the threshold, so a
            // tap does not lift it.
            if (FuncCards.Contains(SelectedCard) && Vector2.Distance(SelectedPoint, Input.mousePosition) < FUNCTION_CARD_THREHOLD)
            {
                return;
            }
            SelectedCard.transform.position = MonoBehaviourSingleton<UISystem>.GetSingleton().Camera.ScreenToWorldPoint(Input.mousePosition);
            SelectedCard.transform.localPosition += new Vector3(0f, 180.0f, 0f);
            UIBoard selectedBoard = null;
            foreach (UIBoard b in Boards)
            {
                if (b.CheckCollision(SelectedCard))
                {
                    selectedBoard = b;
                    break;
                }
            }

            if (selectedBoard != null) {
                // In the tutorial, a board other than TargetBoard is rejected, and so is every
                // board while the current rule targets the pile.
                if ((TargetBoard != null && selectedBoard != TargetBoard) || 
                    Tutorials[Mathf.Max(0, CurrentTutorialStep - 2)].TargetType == TUTORIAL_TARGET_TYPE.PILE) {

                    selectedBoard.ClearSelection();
                    selectedBoard = null;
                }
            }

            if (SelectedBoard1 != selectedBoard)
            {
                if(SelectedBoard1 != null)
                {
                    SelectedBoard1.ClearSelection();
                    SelectedBoard1 = null;
                }
                if (selectedBoard != null)
                {
                    MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/chose");
                    SelectedBoard1 = selectedBoard;
                }
            }
        }

        // The pile highlight shows only while a deck card overlaps the pile.
        Show(Img_cardPileBg, SelectedCard != null && !FuncCards.Contains(SelectedCard) && CardPileCollder.bounds.Intersects(SelectedCard.Collider.bounds));

        if (ShowingScore != CurrentGameInfo.Score)
        {
            // Counts the display toward the real score at ScoreDelta per second, but by at least 1
            // per frame. A gap of 600 at 60 fps moves 10 per frame and closes in about a second.
            ShowingScore = (int)Mathf.MoveTowards(ShowingScore, CurrentGameInfo.Score, Math.Max(1.0f, ScoreDelta * Time.deltaTime));
            SetText(Txt_CurrentScore, GameUtil.GetScoreString(ShowingScore));
        }
    }

    private void OnClickSetting()
    {
        if (CurrentTutorialStep > 0)
        {
            return;
        }

        UIPause ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIPause>("UI_Pause");
        ui.SetScore(CurrentGameInfo.Score);
        EventUtil.CheckEvent("Pause_Click");
    }

    private void OnClickRefresh()
    {
        if (CurrentTutorialStep > 0)
        {
            return;
        }

        if (MonoBehaviourSingleton<UISystem>.GetSingleton().getWidgetByKey<IUIWidget>("UI_Tutorialrefresh") != null) {
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialrefresh");
        }

        if (CurrentGameInfo.RefreshCount <= 0)
        {
            if (!MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady) {
                return;
            }
            MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("refresh", "c56klc", "Refresh_Click", () => {
                EventUtil.CheckEvent(EventUtil.Refresh_Check, "Refresh_Check");

                MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/re-refresh");
                SetRefresh(1);
            });
            return;
        }
        MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/refresh");
        SetRefresh(CurrentGameInfo.RefreshCount - 1);
        List<int> list = new List<int>(REFRESH_CARD_NUMBERS);
        while (Queue.Count > 0)
        {
            list.Remove(Queue.Peek().Number);
            Destroy(Queue.Peek().gameObject);
            Queue.Dequeue();
        }
        InitDeck(list[Random.Next(list.Count)], list[Random.Next(list.Count)]);
        MonoBehaviourSingleton<GameUser>.GetSingleton().SetCurrentInfo(GetInfo());
    }

    private void OnClickUndo()
    {
        if (CurrentTutorialStep > 0 || IsAddingPile || IsGameOver) {
            return;
        }

        // With no undos left, a reward video can buy one, but only when an ad is ready and a
        // snapshot exists.
        if (CurrentGameInfo.UndoCount == 0)
        {
            if (!MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().IsRewardReady || MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Last == null) {
                return;
            }
            MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("Withdraw", "j3vcdu", "Withdrew_Click", () => {
                EventUtil.CheckEvent(EventUtil.Withdrew_Check, "Withdrew_Check");
                
                Undo();
            });
            return;
        }
        
        Undo();
    }

    /// <summary>
    /// Restores the last snapshot taken before a drop, lets GameUser do its own undo step, and
    /// leaves no undos.
    /// </summary>
    private void Undo()
    {
        if (MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Last == null)
        {
            return;
        }

        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialfuncard");
        InitWithInfo(MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Last);

        MonoBehaviourSingleton<GameUser>.GetSingleton().Undo();

        SetUndo(0);
    }

    private void OnClickInfo()
    {
        UICardInfo ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICardInfo>("UI_CardInfo");
        ui.SetCards(FuncCards);
        EventUtil.CheckEvent("Tips_Click");
    }

    /// <summary>
    /// In the tutorial, tapping the box gives a DUPLICATE card, advances the step and points the
    /// finger at board 0. In normal play it opens the lucky-box screen.
    /// </summary>
    private void OnClickLuckyBox()
    {  
        if (CurrentTutorialStep > 0)
        {
            MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialfuncard");
            AddFuncCard(UICard.TYPE.DUPLICATE, 0, true);

            Show(Btn_LuckyBox, false);

            // Tutorial
            Show(Plh_tutorial);
            CurrentTutorialStep++;
            TutorialFinger.SetActive(true);
            TargetBoard = Boards[0];
            ResetFinger(TargetBoard.Cards.Last().transform.position);
        }
        else
        {
            EventUtil.CheckEvent(EventUtil.Gift_Check, "Gift_Check");
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UILuckyBox>("UI_Luckybox", string.Empty);
        }
    }

    private void OnClickLihe()
    {
        UILuckyBox ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UILuckyBox>("UI_Luckybox", string.Empty);
        ui.Show("Btn_Play", false);
        ui.SetText("Txt_content", "Gift_Tips_1", MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.CARDS_PER_LUCKYGIFT.ToString());
    }

    private void OnClick2048() {
        var ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UI_CombineBigNumberBase>("UI_CombineBigNumber");
        ui.SetText("Txt_top", string.Empty);
        ui.SetText("Txt_title", "2048_Medal_Title");
        ui.SetText("Txt_content", "2048_Medal_Tips", MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.twenty48Count.ToString());
        ui.AddButtonOnClick("Btn_Close", ui.CloseSelf);
    }

    private IEnumerator ShowFuncCardTutorial()
    {
        yield return new WaitForSeconds(2.0f);
        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_CardInfo");

        TutorialFinger.SetActive(true);
        TutorialFinger.transform.position = Child[Plh_FunCards].transform.position;
        iTween.MoveTo(TutorialFinger, iTween.Hash("position", Boards[0].Cards.Last().transform.position, "time", 1.5f, "looptype", "loop", "delay", 0.5f));
    }

    private void OnClickDailyTask()
    {
        EventUtil.CheckEvent("Daily_Task_Click");
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIDailyTask>("UI_DailyTask");
    }

    /// <summary>
    /// After the reward video the return counts as unused again, so the pile accepts one more
    /// returned card.
    /// </summary>
    private void OnClickVideo() {
        MonoBehaviourSingleton<UPSDKMgr>.GetSingleton().showRewardAd("refresh", "c56klc", "Refresh_Click", () => {
            EventUtil.CheckEvent("Recycling_Use");

            CurrentGameInfo.HasReturned = false;
            SetReturn();
        });
    }

    private void OnClickEvent() {
        var ui = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UI_CombineBigNumberBase>("UI_CombineBigNumber");
        ui.SetText("Txt_top", string.Empty);
        ui.SetText("Txt_title", ((EVENT_CARD)CurrentGameInfo.EventCard) + "_Title");

        // Event 0 shows FROZEN_TURN as its duration. Every other type shows LOCKED_TURN.
        // EventCardNum is passed too, for the text to use.
        int timespan = CurrentGameInfo.EventCard == 0 ? MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.FROZEN_TURN : MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.constants.LOCKED_TURN; 
        ui.SetText("Txt_content", ((EVENT_CARD)CurrentGameInfo.EventCard) + "_Tips", timespan.ToString(), CurrentGameInfo.EventCardNum.ToString());
        ui.AddButtonOnClick("Btn_Close", ui.CloseSelf);

        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Tutorialfuncard");
    }
}
