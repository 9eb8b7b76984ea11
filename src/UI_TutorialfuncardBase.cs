/*
 * Registers a tutorial overlay's root, placeholder, arrow and text names with Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TutorialfuncardBase : IUIWidget
{
    public const string UI_Tutorialfuncard = "UI_Tutorialfuncard";
    public const string Plh_tutorial = "Plh_tutorial";
    public const string Img_arrow_1 = "Img_arrow_1";
    public const string Txt_tutorial = "Txt_tutorial";
    
    /// <summary>
    /// Img_arrow_PREFIX plus 1 spells Img_arrow_1; this pair is not passed to Install.
    /// </summary>
    public const string Img_arrow_PREFIX = "Img_arrow_";
    public const int Img_arrow_COUNT = 2;
    
    protected virtual void Awake()
    {
		Install(
			UI_Tutorialfuncard,
			Plh_tutorial,
			Img_arrow_1,
			Txt_tutorial
		);
	}
}
