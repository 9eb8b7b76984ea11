/*
 * Registers the names of a card-selection panel with two card slots through Install in Awake. Each
 * slot has a label text and an _xz image, and the panel also has a receive button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_SelectCardBase : IUIWidget
{
    public const string UI_SelectCard = "UI_SelectCard";
    public const string Btn_bg = "Btn_bg";
    public const string Img_Bg = "Img_Bg";
    public const string Btn_receive = "Btn_receive";
    public const string Txt_content = "Txt_content";
    public const string Plh_Card_01 = "Plh_Card_01";
    public const string Plh_Card_02 = "Plh_Card_02";
    /// <summary>
    /// Install receives Txt_Plh_Card_02 before Txt_Plh_Card_01, following the declaration order.
    /// </summary>
    public const string Txt_Plh_Card_02 = "Txt_Plh_Card_02";
    public const string Txt_Plh_Card_01 = "Txt_Plh_Card_01";
    public const string Img_Card_01_xz = "Img_Card_01_xz";
    public const string Img_Card_02_xz = "Img_Card_02_xz";
    
    /// <summary>
    /// Plh_Card_PREFIX followed by 01 or 02 spells the slot names above; these prefix and count
    /// pairs are not passed to Install.
    /// </summary>
    public const string Plh_Card_PREFIX = "Plh_Card_";
    public const int Plh_Card_COUNT = 3;
    public const string Txt_Plh_Card_PREFIX = "Txt_Plh_Card_";
    public const int Txt_Plh_Card_COUNT = 3;
    
    protected virtual void Awake()
    {
		Install(
			UI_SelectCard,
			Btn_bg,
			Img_Bg,
			Btn_receive,
			Txt_content,
			Plh_Card_01,
			Plh_Card_02,
			Txt_Plh_Card_02,
			Txt_Plh_Card_01,
			Img_Card_01_xz,
			Img_Card_02_xz
		);
	}
}
