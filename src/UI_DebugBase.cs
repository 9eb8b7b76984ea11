/*
 * Declares the root, button and container names of a debug panel and registers all eleven with
 * Install when Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_DebugBase : IUIWidget
{
    public const string UI_Debug = "UI_Debug";
    public const string Btn_ResetAccount = "Btn_ResetAccount";
    public const string Btn_Close = "Btn_Close";
    public const string Btn_GenCard = "Btn_GenCard";
    /// <summary>
    /// Ctn_Cards is the only container name here; the others are the panel root and buttons.
    /// </summary>
    public const string Ctn_Cards = "Ctn_Cards";
    public const string Btn_Console = "Btn_Console";
    public const string Btn_Share = "Btn_Share";
    public const string Btn_Save = "Btn_Save";
    public const string Btn_Load = "Btn_Load";
    public const string Btn_PushEvent = "Btn_PushEvent";
    public const string Btn_SwapEvent = "Btn_SwapEvent";
    
    protected virtual void Awake()
    {
		Install(
			UI_Debug,
			Btn_ResetAccount,
			Btn_Close,
			Btn_GenCard,
			Ctn_Cards,
			Btn_Console,
			Btn_Share,
			Btn_Save,
			Btn_Load,
			Btn_PushEvent,
			Btn_SwapEvent
		);
	}
}
