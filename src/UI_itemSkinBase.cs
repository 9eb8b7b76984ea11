/*
 * Registers one skin item's root and its Img_1 to Img_4 names with Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_itemSkinBase : IUIWidget
{
    public const string UI_itemSkin = "UI_itemSkin";
    public const string Img_1 = "Img_1";
    public const string Img_2 = "Img_2";
    public const string Img_3 = "Img_3";
    public const string Img_4 = "Img_4";
    
    /// <summary>
    /// Img_PREFIX plus 1 to 4 spells the image names above; the pair is not passed to Install.
    /// </summary>
    public const string Img_PREFIX = "Img_";
    public const int Img_COUNT = 5;
    
    protected virtual void Awake()
    {
		Install(
			UI_itemSkin,
			Img_1,
			Img_2,
			Img_3,
			Img_4
		);
	}
}
