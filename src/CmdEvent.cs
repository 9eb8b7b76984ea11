/// <summary>
/// Command event ids and the argument classes sent with events.
/// </summary>
public class CmdEvent
{
    /// <summary>
    /// Each id is a distinct negative multiple of 1000, and the listed order is not the numeric
    /// order: CMD_Share_Game, listed last, has the highest value.
    /// </summary>
    public const int CMD_GetRewardTip = -52000;
    public const int CMD_PopUp = -53000;
    public const int CMD_PurchaseIAP = -54000;
    public const int CMD_Event_Card = -55000;
    public const int CMD_Share_Game = -51000;

    /// <summary>
    /// Each nested class only holds public fields, with no constructor or check, so any field a
    /// sender leaves unset keeps its default (null, 0 or the enum's zero value).
    /// </summary>
    public class AddFuncCardArgs { public UICard.TYPE Type; }
    /// <summary>
    /// Score is a long here, while UpdateScoreArgs.Score is an int.
    /// </summary>
    public class ReportScoreArgs { public string Board; public long Score; }
    public class GetAchvArgs { public string AchvName; public int Progress; }
    public class ErrorEventArgs { public int Code; }
    public class ShowPopupArgs { public string Content; }
    public class ShareGameArgs { public string title; public string image; }
    public class EventCardArgs { public UIMain.EVENT_CARD Type; }
    public class ReturnPileArgs { public UICard Card; public UICard OriginCard; }
    public class AddPileArgs { public UICard Card; }
    public class NumberUpArgs { public UICard Card; }
    public class CombineCardArgs { public UICard Card; public int ComboCount; }
    public class UpdateScoreArgs { public int Score; }
    public class GenLuckyBoxArgs { public UICard Card; }
}
