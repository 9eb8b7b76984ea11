/*
 * Lists the part names of a card-info panel as constants and passes each one, root name first, to
 * Install during Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CardInfoBase : IUIWidget
{
    public const string UI_CardInfo = "UI_CardInfo";
    public const string Btn_bg = "Btn_bg";
    public const string Txt_content = "Txt_content";
    public const string Btn_right = "Btn_right";
    public const string Btn_left = "Btn_left";
    public const string Plh_card = "Plh_card";
    public const string Btn_receive = "Btn_receive";
    public const string Txt_title = "Txt_title";
    public const string Btn_Close = "Btn_Close";
    
    /// <summary>
    /// Install gets the names in declaration order; an override must call base.Awake() to keep this
    /// call.
    /// </summary>
    protected virtual void Awake()
    {
		Install(
			UI_CardInfo,
			Btn_bg,
			Txt_content,
			Btn_right,
			Btn_left,
			Plh_card,
			Btn_receive,
			Txt_title,
			Btn_Close
		);
	}
}
