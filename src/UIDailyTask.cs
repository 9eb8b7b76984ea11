/*
 * Daily task popup that reads the user's current task from GameConfig and shows its description
 * with progress and its rewards. A claim button appears only when progress has reached the
 * requirement and the reward has not been taken.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIDailyTask : UI_DailyTaskBase {

    void Start() {
        AddButtonOnClick(Btn_Close, CloseSelf);
        AddButtonOnClick(Btn_Ok, OnGetReward);

        jalvotia.UserInfo user = GameUser.GetSingleton().UserInfo;

        renrivel.GameConfigDailyTask config = GameConfig.GetSingleton().GetDailyTask(user.DailyTask);

        // The description's count is requireCount2 when positive, otherwise requireCount1;
        // progress is always measured against requireCount1, as in "(3/5)".
        string desc = MonoBehaviourSingleton<Lang>.GetSingleton().GetText(config.taskType.ToString(), (config.requireCount2 > 0 ? config.requireCount2 : config.requireCount1).ToString());
        desc += $"({user.DailyTaskCount1}/{config.requireCount1})";
        SetText(Txt_content, desc);

        SetText(Txt_reward, MonoBehaviourSingleton<Lang>.GetSingleton().GetText(config.rewardType.ToString(), config.rewardCount.ToString()));
        SetText(Txt_rewardExp, MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Daily_Task_Reward_Exp", config.rewardExp.ToString()));

        Show(Txt_finish, user.IsFinishDailyTask);

        if (user.IsFinishDailyTask) {
            GetChildComponent<Text>(Txt_content).color =
            GetChildComponent<Text>(Txt_reward).color;
        }

        // Exactly one of the claim and close buttons is visible.
        bool showBtn = user.DailyTaskCount1 >= config.requireCount1 && !user.IsFinishDailyTask;

        Show(Btn_Ok, showBtn);
        Show(Btn_Close, !showBtn);
    }

    void Update() {
    }

    /// <summary>
    /// The button is hidden before claiming, so it cannot be pressed again while the popup closes.
    /// </summary>
    void OnGetReward() {
        Show(Btn_Ok, false);
        Show(Txt_finish, true);
        DailyTaskMgr.GetSingleton().GetTaskReward();
        MonoBehaviourSingleton<UISoundHandler>.GetSingleton().playSound("UIAudios/2048");
        CloseSelf();
    }

    public override bool IsShowByQueue() {
        return true;
    }
}
