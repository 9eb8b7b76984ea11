/*
 * Names the parts of a skin-unlock panel and hands all ten to Install in Awake. It shares
 * Img_ditu, Txt_title, Txt_unlock, Plh_Skin and Img_jindutiaodi with UI_SkinInfoBase.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_UnlockSkinBase : IUIWidget
{
    public const string UI_UnlockSkin = "UI_UnlockSkin";
    public const string Img_ditu = "Img_ditu";
    public const string Txt_title = "Txt_title";
    public const string Txt_unlock = "Txt_unlock";
    public const string Txt_top = "Txt_top";
    public const string Plh_Skin = "Plh_Skin";
    public const string Img_clock = "Img_clock";
    public const string Img_jindutiaodi = "Img_jindutiaodi";
    public const string Btn_Close = "Btn_Close";
    /// <summary>
    /// Btn_jixu is a second button beside Btn_Close, and both are registered.
    /// </summary>
    public const string Btn_jixu = "Btn_jixu";
    
    protected virtual void Awake()
    {
		Install(
			UI_UnlockSkin,
			Img_ditu,
			Txt_title,
			Txt_unlock,
			Txt_top,
			Plh_Skin,
			Img_clock,
			Img_jindutiaodi,
			Btn_Close,
			Btn_jixu
		);
	}
}
