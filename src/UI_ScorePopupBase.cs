/*
 * Passes its single part name, Txt_score, to Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_ScorePopupBase : IUIWidget
{
    public const string Txt_score = "Txt_score";
    
    protected virtual void Awake()
    {
		Install(
			Txt_score
		);
	}
}
