/*
 * Registers the thirteen part names of a level-up panel with Install. These cover the card-pile
 * and function-card placeholders, a card placeholder with name and description texts, count texts
 * and a close button.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_LevelupBase : IUIWidget
{
    public const string UI_Levelup = "UI_Levelup";
    public const string Plh_CardPile = "Plh_CardPile";
    public const string Txt_desc = "Txt_desc";
    public const string Txt_unlock = "Txt_unlock";
    public const string Txt_preCount = "Txt_preCount";
    public const string Txt_nowCount = "Txt_nowCount";
    public const string Plh_FuncCard = "Plh_FuncCard";
    /// <summary>
    /// Plh_Card has the same value as UI_CardBase.Plh_Card, but each class keeps its own constant.
    /// </summary>
    public const string Plh_Card = "Plh_Card";
    public const string Txt_cardName = "Txt_cardName";
    public const string Txt_cardDesc = "Txt_cardDesc";
    public const string Txt_tips = "Txt_tips";
    public const string Btn_Close = "Btn_Close";
    public const string Txt_title = "Txt_title";
    
    protected virtual void Awake()
    {
		Install(
			UI_Levelup,
			Plh_CardPile,
			Txt_desc,
			Txt_unlock,
			Txt_preCount,
			Txt_nowCount,
			Plh_FuncCard,
			Plh_Card,
			Txt_cardName,
			Txt_cardDesc,
			Txt_tips,
			Btn_Close,
			Txt_title
		);
	}
}
