/*
 * Names the parts of a pause screen and passes all twenty-three to Install in Awake. It has a
 * second UI_ name, UI_Setting, with sound, ads, restore and skin buttons. It also holds score
 * texts, restart and play buttons, and a native-ad container with its texts and images.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_PauseBase : IUIWidget
{
    public const string UI_Pause = "UI_Pause";
    /// <summary>
    /// UI_Setting and Btn_Setting are different values: the first is a UI_ name, the second a
    /// button.
    /// </summary>
    public const string UI_Setting = "UI_Setting";
    public const string Btn_sound = "Btn_sound";
    public const string Img_sound = "Img_sound";
    public const string Btn_noads = "Btn_noads";
    public const string Btn_Gamecenter = "Btn_Gamecenter";
    public const string Btn_restore = "Btn_restore";
    public const string Btn_Setting = "Btn_Setting";
    /// <summary>
    /// Txt_Title, Txt_Score and Txt_highestScore have the same values as in UI_GameOverBase, but
    /// each class keeps its own constants.
    /// </summary>
    public const string Txt_Title = "Txt_Title";
    public const string Txt_Score = "Txt_Score";
    public const string Txt_highestScore = "Txt_highestScore";
    public const string Btn_restart = "Btn_restart";
    public const string Btn_Play = "Btn_Play";
    public const string Btn_Skin = "Btn_Skin";
    /// <summary>
    /// The ad names from Ctn_NativeAd to Txt_AdSocialContext sit together in the Install list,
    /// after the game buttons and before Ctn_LT and Ctn_RB.
    /// </summary>
    public const string Ctn_NativeAd = "Ctn_NativeAd";
    public const string Btn_AdCta = "Btn_AdCta";
    public const string Txt_AdCta = "Txt_AdCta";
    public const string Img_AdCover = "Img_AdCover";
    public const string Img_AdIcon = "Img_AdIcon";
    public const string Txt_AdTitle = "Txt_AdTitle";
    public const string Txt_AdSocialContext = "Txt_AdSocialContext";
    public const string Ctn_LT = "Ctn_LT";
    public const string Ctn_RB = "Ctn_RB";
    
    protected virtual void Awake()
    {
		Install(
			UI_Pause,
			UI_Setting,
			Btn_sound,
			Img_sound,
			Btn_noads,
			Btn_Gamecenter,
			Btn_restore,
			Btn_Setting,
			Txt_Title,
			Txt_Score,
			Txt_highestScore,
			Btn_restart,
			Btn_Play,
			Btn_Skin,
			Ctn_NativeAd,
			Btn_AdCta,
			Txt_AdCta,
			Img_AdCover,
			Img_AdIcon,
			Txt_AdTitle,
			Txt_AdSocialContext,
			Ctn_LT,
			Ctn_RB
		);
	}
}
