/*
 * Registers the start screen's root, start button and skin button names with Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_StartBase : IUIWidget
{
    public const string UI_Start = "UI_Start";
    public const string Btn_Start = "Btn_Start";
    public const string Btn_Skin = "Btn_Skin";
    
    protected virtual void Awake()
    {
		Install(
			UI_Start,
			Btn_Start,
			Btn_Skin
		);
	}
}
