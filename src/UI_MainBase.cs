/*
 * Collects the part names of the main game screen and registers them with Install in Awake. They
 * include score texts, named images, four board and two card placeholders, undo and card-pile
 * controls, and two tutorial groups. Install receives every single-name constant in declaration
 * order. The prefix and count pairs declared after them describe numbered groups and are not
 * passed to Install.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_MainBase : IUIWidget
{
    public const string UI_Main = "UI_Main";
    public const string Txt_HighestScore = "Txt_HighestScore";
    public const string Txt_CurrentScore = "Txt_CurrentScore";
    public const string Img_ScoreTimes = "Img_ScoreTimes";
    public const string Txt_ScoreTimes = "Txt_ScoreTimes";
    public const string Btn_Event = "Btn_Event";
    public const string Img_huhuan = "Img_huhuan";
    public const string Img_bingdong = "Img_bingdong";
    public const string Img_tuijin = "Img_tuijin";
    public const string Img_suolian = "Img_suolian";
    public const string Btn_pause = "Btn_pause";
    public const string Btn_LuckyBox = "Btn_LuckyBox";
    public const string Img_LevelProgress_bg = "Img_LevelProgress_bg";
    public const string Txt_CurrentLevel = "Txt_CurrentLevel";
    public const string Txt_NextLevel = "Txt_NextLevel";
    public const string Img_LevelProgress = "Img_LevelProgress";
    public const string Img_yinji = "Img_yinji";
    public const string Txt_yinji = "Txt_yinji";
    public const string Img_lihe = "Img_lihe";
    public const string Img_Star = "Img_Star";
    /// <summary>
    /// Plh_Board0 to Plh_Board3 match Plh_BoardPREFIX followed by indexes 0 to 3, four names in
    /// line with Plh_BoardCOUNT.
    /// </summary>
    public const string Plh_Board0 = "Plh_Board0";
    public const string Plh_Board1 = "Plh_Board1";
    public const string Plh_Board2 = "Plh_Board2";
    public const string Plh_Board3 = "Plh_Board3";
    public const string Btn_info = "Btn_info";
    public const string Btn_Undo = "Btn_Undo";
    public const string Img_noUndo = "Img_noUndo";
    public const string Txt_Undo = "Txt_Undo";
    public const string Img_CardPile = "Img_CardPile";
    public const string Img_recycle = "Img_recycle";
    public const string Img_video = "Img_video";
    public const string Txt_cardPile = "Txt_cardPile";
    public const string Plh_FunCards = "Plh_FunCards";
    /// <summary>
    /// Plh_Card0 and Plh_Card1 match Plh_CardPREFIX plus indexes 0 and 1, two names in line with
    /// Plh_CardCOUNT.
    /// </summary>
    public const string Plh_Card0 = "Plh_Card0";
    public const string Plh_Card1 = "Plh_Card1";
    public const string Img_cardPileBg = "Img_cardPileBg";
    public const string Txt_FuncNumber = "Txt_FuncNumber";
    public const string Plh_tutorial = "Plh_tutorial";
    public const string Img_arrow_1 = "Img_arrow_1";
    public const string Img_arrow_2 = "Img_arrow_2";
    public const string Txt_tutorial = "Txt_tutorial";
    /// <summary>
    /// Txt_HighestScore_anim is a separate part from Txt_HighestScore, and both names are
    /// registered.
    /// </summary>
    public const string Txt_HighestScore_anim = "Txt_HighestScore_anim";
    /// <summary>
    /// The _return names form a second set parallel to Plh_tutorial, Img_arrow_1 and Txt_tutorial.
    /// </summary>
    public const string Plh_tutorial_return = "Plh_tutorial_return";
    public const string Img_arrow_return_1 = "Img_arrow_return_1";
    public const string Txt_tutorial_return = "Txt_tutorial_return";
    
    /// <summary>
    /// A prefix joined with an index rebuilds a name above, for example Plh_BoardPREFIX + 2 gives
    /// Plh_Board2.
    /// </summary>
    public const string Plh_BoardPREFIX = "Plh_Board";
    public const int Plh_BoardCOUNT = 4;
    public const string Plh_CardPREFIX = "Plh_Card";
    public const int Plh_CardCOUNT = 2;
    public const string Img_arrow_PREFIX = "Img_arrow_";
    public const int Img_arrow_COUNT = 3;
    public const string Img_arrow_return_PREFIX = "Img_arrow_return_";
    public const int Img_arrow_return_COUNT = 2;
    
    /// <summary>
    /// Derived classes that override Awake must call base.Awake(), or none of these names reach
    /// Install.
    /// </summary>
    protected virtual void Awake()
    {
		Install(
			UI_Main,
			Txt_HighestScore,
			Txt_CurrentScore,
			Img_ScoreTimes,
			Txt_ScoreTimes,
			Btn_Event,
			Img_huhuan,
			Img_bingdong,
			Img_tuijin,
			Img_suolian,
			Btn_pause,
			Btn_LuckyBox,
			Img_LevelProgress_bg,
			Txt_CurrentLevel,
			Txt_NextLevel,
			Img_LevelProgress,
			Img_yinji,
			Txt_yinji,
			Img_lihe,
			Img_Star,
			Plh_Board0,
			Plh_Board1,
			Plh_Board2,
			Plh_Board3,
			Btn_info,
			Btn_Undo,
			Img_noUndo,
			Txt_Undo,
			Img_CardPile,
			Img_recycle,
			Img_video,
			Txt_cardPile,
			Plh_FunCards,
			Plh_Card0,
			Plh_Card1,
			Img_cardPileBg,
			Txt_FuncNumber,
			Plh_tutorial,
			Img_arrow_1,
			Img_arrow_2,
			Txt_tutorial,
			Txt_HighestScore_anim,
			Plh_tutorial_return,
			Img_arrow_return_1,
			Txt_tutorial_return
		);
	}
}
