/*
 * Passes the relive panel's part names to Install in Awake; an override skipping base.Awake skips
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ReliveBase : IUIWidget
{
    public const string UI_Relive = "UI_Relive";
    public const string Txt_bottom = "Txt_bottom";
    public const string Btn_OK = "Btn_OK";
    
    protected virtual void Awake()
    {
		Install(
			UI_Relive,
			Txt_bottom,
			Btn_OK
		);
	}
}
