/*
 * Displays one playing card and holds its game data: a type, a main number, an optional second
 * number it can also combine as, and a count of frozen turns. UpdateCard rebuilds the visible card
 * by destroying whatever sits under Plh_Card and instantiating a prefab picked from ASSETS by
 * type, or "Card" plus the number for number cards. The board calls AfterAdd once a card is placed
 * and AfterCombine after a merge. These turn special types into number cards, start timed
 * coroutines or raise engine events. GetCardInfo and UpdateCardWithInfo convert to and from the
 * saved UserInfo.CardInfo form.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

using jalvotia;

public class UICard : UI_CardBase {

    public static string TRIGGER_PLACE = "Place";
    public static string TRIGGER_COMBINE = "Combine";
    public static string TRIGGER_NUMBER_UP = "NumberUp";
    public static string TRIGGER_Event_Up = "EventUp";
    public static string TRIGGER_Event_Down = "EventDown";

    /// <summary>
    /// Each member's integer value indexes ASSETS and NAMES and is what GetCardInfo saves as
    /// CardInfo.Type, so the order matters and both arrays hold one entry for each of the 16
    /// members.
    /// </summary>
    public enum TYPE {
        ORIGIN,
        NUMBER,
        RANDOM,
        SORT,
        DUPLICATE,
        REFRESH,
        ADD_PILE,
        BOMB,
        SUPER_BOMB,
        PRINT,
        RETURN,
        UNDO,
        TWINS,
        NUMBER_UP,
        SCORE_BONUS,
        UPGRADE
    };

    /// <summary>
    /// RandomEffect draws the card's final number from these and flickers through them.
    /// </summary>
    private static int[] BIG_NUMBERS = { 128, 256, 512, 1024 };

    /// <summary>
    /// Prefab names indexed by (int)Type; for NUMBER, UpdateCard replaces this entry with "Card"
    /// plus the number.
    /// </summary>
    public static string[] ASSETS = {
        "CardOrigin",
        "Card",
        "CardRandom",
        "CardSort",
        "CardDuplicate",
        "CardRefresh",
        "CardAddPile",
        "CardBomb",
        "CardSuperBomb",
        "CardPrint",
        "CardReturn",
        "CardUndo",
        "CardTwins",
        "CardNumberUp",
        "CardScoreBonus",
        "CardUpgrade"
    };

    /// <summary>
    /// Text key stems indexed by (int)Type; UILevelup builds keys such as "Card_Bomb_Name" from
    /// them and passes them to Lang.GetText.
    /// </summary>
    public static string[] NAMES = {
        "Origin",
        "Number",
        "Random",
        "Sort",
        "Duplicat",
        "Refresh",
        "Drawfive",
        "Bomb",
        "SuperBomb",
        "Printcard",
        "Storage",
        "Withdraw",
        "Gemini",
        "SingleUp",
        "NumberUp",
        "Upgrade"
    };

    public TYPE Type;
    public bool IsInAnim;

    /// <summary>
    /// TryCombine writes this field directly, which changes another card's number without
    /// refreshing its label.
    /// </summary>
    private int _number;

    public int Number {
        get {
            return _number;
        }
        // Setting Number refreshes Txt_Number only; the prefab is rebuilt only by UpdateCard.
        set {
            _number = value;
            SetText(Txt_Number, _number.ToString());
        }
    }

    private Animator Animator;

    public int SubNumber { get; set; }

    /// <summary>
    /// TryCombine refuses to merge while this is positive, and UpdateTurn counts it down.
    /// </summary>
    public int FrozenTurn { get; set; }

    public BoxCollider2D Collider { get; set; }

    /// <summary>
    /// Records the type a DUPLICATE had before AfterAdd turned it into a NUMBER.
    /// </summary>
    public TYPE OriginType = TYPE.NUMBER;

    /// <summary>
    /// The collider is searched for in children, so it can be null; CheckCollision guards for that.
    /// </summary>
    protected override void Awake() {
        base.Awake();
        Collider = GetComponentInChildren<BoxCollider2D>();
        Animator = GetComponent<Animator>();
    }

    /// <summary>
    /// Start runs after Awake, so a FrozenTurn set between instantiation and the first frame still
    /// decides whether the frozen icon shows.
    /// </summary>
    void Start() {
        Show(Img_Number, false);
        Show(Img_Origin, false);
        Show(Img_Frozen, FrozenTurn > 0);
    }

    void Update() {
    }

    /// <summary>
    /// Called once per turn: FrozenTurn 2 becomes 1, then 0 on the next call, which hides the icon;
    /// at 0 nothing changes.
    /// </summary>
    public void UpdateTurn() {
        if (FrozenTurn > 0) {
            FrozenTurn--;
            if (FrozenTurn == 0) {
                Show(Img_Frozen, false);
            }
        }
    }

    /// <summary>
    /// The saved int is cast straight to TYPE, so it has to be a valid member index for ASSETS
    /// lookups.
    /// </summary>
    public void UpdateCardWithInfo(UserInfo.CardInfo info) {
        Number = info.Number;
        Type = (TYPE)info.Type;
        SubNumber = info.SubNumber;
        FrozenTurn = info.FrozenTurn;
        UpdateCard();
        Show(Img_Frozen, FrozenTurn > 0);
    }

    /// <summary>
    /// A TWINS card without a second number gets a random one from 2 to 64 that differs from its
    /// main number; for example Number 8 picks among 2, 4, 16, 32 and 64. When Number is 0,
    /// UpdateCard(int) has already set SubNumber to 2, so this branch is skipped.
    /// </summary>
    public void UpdateCard() {
        UpdateCard(Number);
        if (Type == TYPE.TWINS) {
            if (SubNumber == 0) {
                List<int> numbers = new List<int> { 2, 4, 8, 16, 32, 64 };
                numbers.Remove(Number);
                SubNumber = GameUtil.RandomOne(numbers);
                Show(Txt_Number_too, true);
                SetText(Txt_Number_too, SubNumber.ToString());
            }
        }
    }

    /// <summary>
    /// The number can differ from Number, because RandomEffect passes flicker values. The old
    /// prefab is destroyed first, so repeated calls do not stack copies.
    /// </summary>
    public void UpdateCard(int number) {

        GameUtil.DestoryAllChildren(Child[Plh_Card].transform);

        Show(Txt_Number, false);
        Show(Txt_Number_too, SubNumber > 0);
        SetText(Txt_Number_too, SubNumber.ToString());

        string asset = ASSETS[(int)Type];

        switch (Type) {
            case TYPE.NUMBER:
                Show(Txt_Number, true);
                SetText(Txt_Number, number.ToString());
                // One prefab per value: for example 64 loads "Card64".
                asset = "Card" + number;
                break;
            case TYPE.TWINS:
                Show(Txt_Number, true);
                // A TWINS card with no number yet shows "?" on both labels and gets SubNumber 2.
                if (number == 0) {
                    Show(Txt_Number_too, true);
                    SetText(Txt_Number, "?");
                    SetText(Txt_Number_too, "?");
                    SubNumber = 2;
                }
                break;
            case TYPE.UNDO:
            case TYPE.NUMBER_UP:
            case TYPE.SCORE_BONUS:
            case TYPE.REFRESH:
            case TYPE.ADD_PILE:
                // These types show their label only when a positive value was assigned, as
                // GetFuncCardNumber does.
                Show(Txt_Number, number > 0);
                break;
        }

        GameObject prefab = renrivel.NBAssetBundleManager.GetSingleton().LoadAsset<GameObject>("ui", asset);
        GameObject go = Object.Instantiate(prefab, Child[Plh_Card].transform);

        UIUtil.UpdateSkin(go);

        if (Type == TYPE.PRINT) {
            go.GetComponentInChildren<Text>().text = "2";
        }
    }

    /// <summary>
    /// UNDO, ADD_PILE, NUMBER_UP, SCORE_BONUS and TWINS get a random power of two from 2 to 64, and
    /// PRINT gets 2. Every other type gets 0, which hides the label for types that check it.
    /// </summary>
    public static int GetFuncCardNumber(TYPE type) {
        int[] NUMBERS = new int[] { 2, 4, 8, 16, 32, 64 };
        int number = 0;
        if (type == TYPE.UNDO || type == TYPE.ADD_PILE || type == TYPE.NUMBER_UP || type == TYPE.SCORE_BONUS || type == TYPE.TWINS) {
            number = NUMBERS[GameUtil.Random.Next(NUMBERS.Length)];
        } else if (type == TYPE.PRINT) {
            number = 2;
        }
        return number;
    }

    /// <summary>
    /// DUPLICATE copies the number at index Count - 2, the card placed before it, so the board
    /// needs at least two cards. RANDOM holds board.IsCombining until RandomEffect ends. PRINT and
    /// RETURN remove themselves first, so Cards.Last() then refers to the card underneath.
    /// </summary>
    public virtual void AfterAdd(UIBoard board) {
        if (Type == TYPE.DUPLICATE) {
            Type = TYPE.NUMBER;
            OriginType = TYPE.DUPLICATE;
            Number = board.Cards[board.Cards.Count - 2].Number;
            UpdateCard();

            MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/wild");

            GameObject ef = UIUtil.LoadUI("EF_07", Vector3.zero);
            ef.transform.SetParent(transform, false);
        } else if (Type == TYPE.RANDOM) {
            board.IsCombining = true;
            StartCoroutine(RandomEffect(board));

            string path = new System.Random().Next(2) > 0 ? "UIAudios/random_1" : "UIAudios/random_2";
            MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound(path);

        } else if (Type == TYPE.PRINT) {
            GameObject ef = UIUtil.LoadUI("EF_07", Vector3.zero);
            ef.transform.SetParent(transform, false);
            board.Cards.Remove(this);
            board.Cards.Last().IsInAnim = true;
            StartCoroutine(PrintEffect(board));
        } else if (Type == TYPE.RETURN) {
            GameObject ef = UIUtil.LoadUI("EF_07", Vector3.zero);
            ef.transform.SetParent(transform, false);
            board.Cards.Remove(this);
            // RETURN only raises an engine event carrying the card underneath and this card; it
            // does not destroy itself here.
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43300, new CmdEvent.ReturnPileArgs {
                Card = board.Cards.Last(),
                OriginCard = this
            }));
        }
    }

    /// <summary>
    /// Last() is read again at each step. After 1 s the card underneath takes this card's number
    /// and is redrawn. After another 0.2 s its animation flag is cleared and this card is
    /// destroyed.
    /// </summary>
    IEnumerator PrintEffect(UIBoard board) {
        yield return new WaitForSeconds(1.0f);
        board.Cards.Last().Number = Number;
        board.Cards.Last().UpdateCard();
        yield return new WaitForSeconds(0.2f);
        board.Cards.Last().IsInAnim = false;
        Destroy(gameObject);
    }

    /// <summary>
    /// Frozen cards never combine. A match needs equal numbers, or this SubNumber equal to the
    /// other's number, or the other's SubNumber equal to this card's number or SubNumber. Example:
    /// this 8 and other 4 with SubNumber 8 match, and with update set, other's number becomes 8.
    /// </summary>
    public bool TryCombine(UICard other, bool update = false) {
        if (FrozenTurn > 0 || other.FrozenTurn > 0) return false;
        if (Number == other.Number || (SubNumber > 0 && SubNumber == other.Number)) {
            return true;
        }

        if (other.SubNumber > 0) {
            if (Number == other.SubNumber || SubNumber == other.SubNumber) {
                if (update) {
                    // This writes the field rather than the property, so the other card's label
                    // keeps its old text until it is redrawn.
                    other._number = other.SubNumber;
                }
                return true;
            }
        }

        return false;
    }

    public bool TryCombine(UICard card1, UICard card2) {

        return false;
    }

    /// <summary>
    /// REFRESH, UNDO, ADD_PILE, NUMBER_UP and SCORE_BONUS each send their own engine event, and
    /// ADD_PILE and NUMBER_UP pass this card along. Afterwards the card always becomes a plain
    /// NUMBER with SubNumber cleared, so a repeated call sends no further event.
    /// </summary>
    public virtual void AfterCombine() {
        if (Type == TYPE.REFRESH) {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43000, null));
            Type = TYPE.NUMBER;
        }

        if (Type == TYPE.UNDO) {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43100, null));
            Type = TYPE.NUMBER;
        }

        if (Type == TYPE.ADD_PILE) {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43200, new CmdEvent.AddPileArgs {
                Card = this
            }));
        }

        if (Type == TYPE.NUMBER_UP) {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43400, new CmdEvent.NumberUpArgs {
                Card = this
            }));
        }

        if (Type == TYPE.SCORE_BONUS) {
            ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(-43500, null));
        }

        Type = TYPE.NUMBER;
        SubNumber = 0;
    }

    /// <summary>
    /// The final value is stored in Number first. The loop then shows 128, 256, 512 and 1024 twice
    /// at 0.15 s each, 1.2 s in total, through UpdateCard(int) without changing Number. UpdateCard
    /// then shows the real value and releases board.IsCombining.
    /// </summary>
    IEnumerator RandomEffect(UIBoard board) {

        IsInAnim = true;
        Type = TYPE.NUMBER;
        Number = BIG_NUMBERS[new System.Random().Next(BIG_NUMBERS.Length)];

        for (int i = 0; i < 2 * BIG_NUMBERS.Length; i++) {
            int number = BIG_NUMBERS[i % (BIG_NUMBERS.Length)];
            UpdateCard(number);
            yield return new WaitForSeconds(0.15f);
        }
        UpdateCard();
        board.IsCombining = false;
        IsInAnim = false;
    }

    /// <summary>
    /// Compares the colliders' world-space bounds; returns false if either card lacks a collider.
    /// </summary>
    public bool CheckCollision(UICard other) {
        if (Collider != null && other.Collider != null) {
            return Collider.bounds.Intersects(other.Collider.bounds);
        } else {
            return false;
        }
    }

    public void ShowBg(bool visible) {
        if (Type == TYPE.ORIGIN) {
            Show(Img_Origin, visible);
        } else {
            Show(Img_Number, visible);
        }

    }

    public void PlayAnim(string trigger) {
        Animator.SetTrigger(trigger);
    }

    /// <summary>
    /// Does not destroy the card; it plays the trigger and, after 0.3 s, spawns one of two effects
    /// that is removed 0.8 s later.
    /// </summary>
    public IEnumerator Disapear() {
        PlayAnim("Destroy");
        yield return new WaitForSeconds(0.3f);
        System.Random Rnd = new System.Random();
        var path = Rnd.Next(2) > 0 ? "EF_06" : "EF_05";
        GameObject go = UIUtil.LoadUI(path, transform.position);
        Destroy(go, 0.8f);
    }

    /// <summary>
    /// IsInAnim and OriginType are not part of the snapshot.
    /// </summary>
    public UserInfo.CardInfo GetCardInfo() {
        UserInfo.CardInfo info = new UserInfo.CardInfo {
            Type = (int)Type,
            Number = Number,
            SubNumber = SubNumber,
            FrozenTurn = FrozenTurn
        };
        return info;
    }

    /// <summary>
    /// Returns this for chaining; FrozenTurn is not copied and the visuals are not rebuilt.
    /// </summary>
    public UICard Clone(UICard card) {
        Type = card.Type;
        Number = card.Number;
        SubNumber = card.SubNumber;
        return this;
    }

}
