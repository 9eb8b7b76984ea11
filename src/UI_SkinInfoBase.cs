/*
 * Names the parts of a skin-info panel, with a skin placeholder, Img_jindutiaodi and
 * Img_jindutiao, and registers all eight with Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SkinInfoBase : IUIWidget
{
    public const string UI_SkinInfo = "UI_SkinInfo";
    public const string Img_ditu = "Img_ditu";
    public const string Txt_title = "Txt_title";
    public const string Txt_unlock = "Txt_unlock";
    public const string Plh_Skin = "Plh_Skin";
    public const string Img_jindutiaodi = "Img_jindutiaodi";
    public const string Img_jindutiao = "Img_jindutiao";
    public const string Btn_Close = "Btn_Close";
    
    protected virtual void Awake()
    {
		Install(
			UI_SkinInfo,
			Img_ditu,
			Txt_title,
			Txt_unlock,
			Plh_Skin,
			Img_jindutiaodi,
			Img_jindutiao,
			Btn_Close
		);
	}
}
