/*
 * Passes UI_Twenty48, UI_Card and UI_Efx to Install in Awake; an override skipping base.Awake
 * skips it.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Twenty48Base : IUIWidget
{
    public const string UI_Twenty48 = "UI_Twenty48";
    public const string UI_Card = "UI_Card";
    public const string UI_Efx = "UI_Efx";
    
    protected virtual void Awake()
    {
		Install(
			UI_Twenty48,
			UI_Card,
			UI_Efx
		);
	}
}
