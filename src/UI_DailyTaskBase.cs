/*
 * Names the parts of a daily-task panel, with separate texts for reward, finish state and reward
 * experience, and installs all seven names in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_DailyTaskBase : IUIWidget
{
    public const string UI_DailyTask = "UI_DailyTask";
    public const string Txt_content = "Txt_content";
    public const string Btn_Close = "Btn_Close";
    public const string Txt_reward = "Txt_reward";
    public const string Txt_finish = "Txt_finish";
    public const string Txt_rewardExp = "Txt_rewardExp";
    public const string Btn_Ok = "Btn_Ok";
    
    protected virtual void Awake()
    {
		Install(
			UI_DailyTask,
			Txt_content,
			Btn_Close,
			Txt_reward,
			Txt_finish,
			Txt_rewardExp,
			Btn_Ok
		);
	}
}
