/*
 * Gives a tutorial-info panel its title, content and OK button names and passes them with the root
 * to Install on Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_TutorialInfoBase : IUIWidget
{
    public const string UI_TutorialInfo = "UI_TutorialInfo";
    public const string Txt_title = "Txt_title";
    public const string Txt_content = "Txt_content";
    public const string Btn_Ok = "Btn_Ok";
    
    protected virtual void Awake()
    {
		Install(
			UI_TutorialInfo,
			Txt_title,
			Txt_content,
			Btn_Ok
		);
	}
}
