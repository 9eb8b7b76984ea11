/*
 * Holds the five part names of a big-number panel: root, top and title texts, close button and
 * content text. It registers them with Install on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CombineBigNumberBase : IUIWidget
{
    public const string UI_CombineBigNumber = "UI_CombineBigNumber";
    public const string Txt_top = "Txt_top";
    public const string Txt_title = "Txt_title";
    public const string Btn_Close = "Btn_Close";
    public const string Txt_content = "Txt_content";
    
    protected virtual void Awake()
    {
		Install(
			UI_CombineBigNumber,
			Txt_top,
			Txt_title,
			Btn_Close,
			Txt_content
		);
	}
}
