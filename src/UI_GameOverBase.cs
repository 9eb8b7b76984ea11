/*
 * Names the parts of a game-over panel, including score texts, a new-record image, OK and share
 * buttons, and passes all ten to Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_GameOverBase : IUIWidget
{
    public const string UI_GameOver = "UI_GameOver";
    public const string Img_NewRecord = "Img_NewRecord";
    public const string Img_shadow = "Img_shadow";
    public const string Img_icon = "Img_icon";
    /// <summary>
    /// UI_Default is a second UI_ name besides the root; Install receives it between Img_icon and
    /// Txt_Title.
    /// </summary>
    public const string UI_Default = "UI_Default";
    public const string Txt_Title = "Txt_Title";
    public const string Txt_Score = "Txt_Score";
    public const string Txt_highestScore = "Txt_highestScore";
    public const string Btn_OK = "Btn_OK";
    public const string Btn_Share = "Btn_Share";
    
    protected virtual void Awake()
    {
		Install(
			UI_GameOver,
			Img_NewRecord,
			Img_shadow,
			Img_icon,
			UI_Default,
			Txt_Title,
			Txt_Score,
			Txt_highestScore,
			Btn_OK,
			Btn_Share
		);
	}
}
