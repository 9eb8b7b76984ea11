/*
 * Names the parts of a card reward panel, including the Img_Card images, close and receive buttons
 * and a number text, and registers all sixteen with Install in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_CardRewardBase : IUIWidget
{
    public const string UI_CardReward = "UI_CardReward";
    /// <summary>
    /// Btn_bg and Img_Bg are distinct values that differ in prefix and letter case.
    /// </summary>
    public const string Btn_bg = "Btn_bg";
    public const string Img_Bg = "Img_Bg";
    public const string Btn_Close = "Btn_Close";
    public const string Txt_content = "Txt_content";
    public const string Img_receive = "Img_receive";
    public const string Btn_receive = "Btn_receive";
    public const string Img_video = "Img_video";
    public const string Img_CardPrint = "Img_CardPrint";
    public const string Img_CardSort = "Img_CardSort";
    public const string Img_CardReturn = "Img_CardReturn";
    public const string Img_CardSuperBomb = "Img_CardSuperBomb";
    public const string Img_CardUpgrade = "Img_CardUpgrade";
    public const string Img_xuanzhongkuang = "Img_xuanzhongkuang";
    public const string Img_CardDuplicate = "Img_CardDuplicate";
    public const string Txt_Number = "Txt_Number";
    
    /// <summary>
    /// These are public const, so their values are copied into any calling assembly at compile
    /// time; changing a value needs those callers rebuilt.
    /// </summary>
    protected virtual void Awake()
    {
		Install(
			UI_CardReward,
			Btn_bg,
			Img_Bg,
			Btn_Close,
			Txt_content,
			Img_receive,
			Btn_receive,
			Img_video,
			Img_CardPrint,
			Img_CardSort,
			Img_CardReturn,
			Img_CardSuperBomb,
			Img_CardUpgrade,
			Img_xuanzhongkuang,
			Img_CardDuplicate,
			Txt_Number
		);
	}
}
