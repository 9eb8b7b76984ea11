/*
 * Names the parts of a skin-list screen, including the UI_itemSkin item with its four images, a
 * lock image and texts, and installs all eleven in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SkinBase : IUIWidget
{
    public const string UI_Skin = "UI_Skin";
    public const string Ctn_list = "Ctn_list";
    /// <summary>
    /// UI_itemSkin and Img_1 to Img_4 carry the same values as in UI_itemSkinBase, so both classes
    /// pass these names to Install.
    /// </summary>
    public const string UI_itemSkin = "UI_itemSkin";
    public const string Img_1 = "Img_1";
    public const string Img_2 = "Img_2";
    public const string Img_3 = "Img_3";
    public const string Img_4 = "Img_4";
    public const string Txt_title = "Txt_title";
    public const string Txt_unlock = "Txt_unlock";
    public const string Img_Lock = "Img_Lock";
    public const string Btn_Close = "Btn_Close";
    
    /// <summary>
    /// Img_PREFIX followed by 1 to 4 spells Img_1 to Img_4; the pair is not passed to Install.
    /// </summary>
    public const string Img_PREFIX = "Img_";
    public const int Img_COUNT = 5;
    
    protected virtual void Awake()
    {
		Install(
			UI_Skin,
			Ctn_list,
			UI_itemSkin,
			Img_1,
			Img_2,
			Img_3,
			Img_4,
			Txt_title,
			Txt_unlock,
			Img_Lock,
			Btn_Close
		);
	}
}
