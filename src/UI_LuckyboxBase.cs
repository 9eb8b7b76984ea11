/*
 * Names the luckybox widget's parts and passes them to Install in Awake; an override that skips
 * base.Awake skips that call.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LuckyboxBase : IUIWidget
{
    public const string UI_Luckybox = "UI_Luckybox";
    public const string Btn_bg = "Btn_bg";
    public const string Btn_Play = "Btn_Play";
    public const string Txt_content = "Txt_content";
    
    protected virtual void Awake()
    {
		Install(
			UI_Luckybox,
			Btn_bg,
			Btn_Play,
			Txt_content
		);
	}
}
