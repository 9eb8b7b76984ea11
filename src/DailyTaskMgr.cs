/*
 * Turns the player's current daily task into rewards and clears its per-game progress. Both public
 * methods look up the task config by UserInfo.DailyTask through GameConfig, change the shared
 * UserInfo and finish with GameUser.SaveData. GetTaskReward grants either random function cards or
 * a PlayerPrefs entry, plus experience. ResetOneGame zeroes DailyTaskCount1 for per-game task
 * types.
 */
using System;
using System.Collections.Generic;
using renrivel;
using UnityEngine;
using jalvotia;

public class DailyTaskMgr : MonoBehaviourSingleton<DailyTaskMgr>
{
    // Use this for initialization
    void Start()
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
    }

    public void Init()
    {
    }

    public void UpdateTask(GameConfigDailyTask.TASKTYPE taskType, int count1, int count2 = -1, bool increase = false)
    {
    }

   

    public void GetTaskReward()
    {
        UserInfo user = MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo;
        GameConfigDailyTask task = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetDailyTask(user.DailyTask);

        // The task is marked finished before any reward is granted, and ResetOneGame checks this
        // same flag to leave finished tasks alone.
        user.IsFinishDailyTask = true;
        EventUtil.CheckEvent("Daily_Task_Finish");

        if (task.rewardType == GameConfigDailyTask.REWARDTYPE.FUNC_CARD)
        {
            System.Random rnd = new System.Random();
            List<int> cardTypes = MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.UnlockedCards;
            // Each pass sends one random unlocked type as an event and stores that same type in
            // FuncCards. With UnlockedCards empty, Next(0) returns 0 and indexing throws.
            for (int i = 0; i < task.rewardCount; i++)
            {
                CmdEvent.AddFuncCardArgs args = new CmdEvent.AddFuncCardArgs();
                args.Type = (UICard.TYPE)cardTypes[rnd.Next(cardTypes.Count)];

                
                ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(GameEngine.CMD_Randon_Result, args));
                int number = UICard.GetFuncCardNumber(args.Type);
                MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.FuncCards.Add(new UserInfo.CardInfo()
                {
                    Number = number,
                    Type = (int)args.Type
                });
            }
        }
        else
        {
            // Non-card rewards are only recorded as a PlayerPrefs entry keyed by the enum name,
            // that is "TaskReward_" followed by the rewardType name, with the value 2.
            PlayerPrefs.SetInt("TaskReward_" + task.rewardType, 2);
        }
        // Experience and the reward tip are given for both reward kinds, after the card loop or
        // the PlayerPrefs entry.
        MonoBehaviourSingleton<GameUser>.GetSingleton().AddExp(task.rewardExp);

        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent(CmdEvent.CMD_GetRewardTip, null));
        MonoBehaviourSingleton<GameUser>.GetSingleton().SaveData();
    }

    public void ResetOneGame()
    {
        UserInfo user = MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo;
        if (!user.IsFinishDailyTask)
        {
            GameConfigDailyTask task = MonoBehaviourSingleton<GameConfig>.GetSingleton().GetDailyTask(user.DailyTask);
            // Only these two types lose their count when a game ends; other types keep
            // DailyTaskCount1 across games, though the save below still runs for them.
            if(task.taskType == GameConfigDailyTask.TASKTYPE.COMBINE_2048 || task.taskType == GameConfigDailyTask.TASKTYPE.COMBO)
            {
                user.DailyTaskCount1 = 0;
            }
            MonoBehaviourSingleton<GameUser>.GetSingleton().SaveData();
        }
    }
}
