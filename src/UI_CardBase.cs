/*
 * Declares the part names of a card widget as string constants and passes all of them to Install,
 * from IUIWidget, when the component wakes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CardBase : IUIWidget
{
    public const string UI_Card = "UI_Card";
    public const string Plh_Card = "Plh_Card";
    public const string Img_Origin = "Img_Origin";
    public const string Img_Number = "Img_Number";
    public const string Txt_Number = "Txt_Number";
    public const string Txt_Number_too = "Txt_Number_too";
    public const string Img_Frozen = "Img_Frozen";
    
    /// <summary>
    /// A derived class that overrides Awake must call base.Awake(), or Install never runs.
    /// </summary>
    protected virtual void Awake()
    {
		Install(
			UI_Card,
			Plh_Card,
			Img_Origin,
			Img_Number,
			Txt_Number,
			Txt_Number_too,
			Img_Frozen
		);
	}
}
