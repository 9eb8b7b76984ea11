/*
 * Loads the zipped game configuration once and answers lookups on it. Init must run before any
 * other member, because each one reads ConfigAll. The finders return the first match through
 * List.Find, which gives null when nothing matches. The interval and weight getters split
 * comma-separated constant strings into integers.
 */
using System.Collections.Generic;
using renrivel;
using UnityEngine;

public class GameConfig : MonoBehaviourSingleton<GameConfig> 
{
    public GameConfigAll ConfigAll { get; set; }

	public void Init()
	{
		// The asset's bytes are deserialized before Resources.UnloadAsset releases the text asset.
		TextAsset from = NBAssetBundleManager.GetSingleton().LoadAsset<TextAsset>("Data/GameConfig");
        ConfigAll = GameUtil.DeserializeFromZip<GameConfigAll>(from.bytes);
	    Resources.UnloadAsset(from);
	}

    /// <summary>
    /// 获得目标等级，经验值没有到的话，返回大于此经验值的等级信息
    /// </summary>
    /// <param name="exp"></param>
    /// <returns></returns>
    public GameConfigPlayerLevel GetLevel(uint exp)
    {
        // 默认取最大的等级
        GameConfigPlayerLevel level = ConfigAll.playerLevels.Find(l => exp < l.maxExp) ;
        // Find takes the first entry in list order whose maxExp is above exp. With maxExp 100 then
        // 300, exp 150 gives the second entry, while exp 300 or more matches none and falls back
        // to the last entry.
        if (level == null)
        {
            level = ConfigAll.playerLevels[ConfigAll.playerLevels.Count - 1];
        }
        return level;
    }

    public GameConfigPlayerLevel GetLevelById(int level)
    {
        return ConfigAll.playerLevels.Find(l => l.level == level);
    }


    public GameConfigCombineReward GetCombineReward(int number)
    {
        return ConfigAll.combineRewards.Find(r => r.number == number);
    }

    public GameConfigDailyTask GetDailyTask(int typeId)
    {
        return ConfigAll.dailyTasks.Find(t => t.typeId == typeId);
    }

    public int[] GetReturnIntervals()
    {
        // Every piece goes through int.Parse, so an empty piece such as in "1,,2" or a non-numeric
        // piece throws FormatException; the two methods below parse the same way.
        string[] array = ConfigAll.constants.RETURN_INTERVALS.Split(new char[]{','});
        int[] result = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = int.Parse(array[i]);
        }
        return result;
    }

    public int[] GetLuckyboxIntervals()
    {
        string[] array = ConfigAll.constants.LUCKYBOX_INTERVALS.Split(new char[]{','});
        int[] result = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = int.Parse(array[i]);
        }
        return result;
    }

    public int[] GetSpecialIntervals()
    {
        string[] array = ConfigAll.constants.SPECIAL_INTERVALS.Split(new char[] { ',' });
        int[] result = new int[array.Length];
        for (int i = 0; i < array.Length; i++)
        {
            result[i] = int.Parse(array[i]);
        }
        return result;
    }

    public List<int> GetEventIntervals()
    {
        return GameUtil.SplitToInts(ConfigAll.constants.EVENT_INTERVALS);
    }

    public int GetRandomDailyTask()
    {
        int count = ConfigAll.dailyTasks.Count;
        // With more than ten tasks the id is drawn from 11 up to the task count: 15 tasks gives
        // Next(5) plus 11, so 11 to 15. With ten or fewer tasks the id is always 1.
        if (count > 10)
            return GameUtil.Random.Next(count - 10) + 11;
        return 1;
    }

    public List<int> GetGroupStartWeights()
    {
        List<int> weights = new List<int>();
        // Split without options keeps empty pieces, so a trailing comma makes int.Parse throw; the
        // end-weight and step lists below are built the same way.
        string[] strWeights = ConfigAll.constants.GROUP_START_WEIGHT.Split(',');
        foreach (string strWeight in strWeights)
        {
            weights.Add(int.Parse(strWeight));
        }
        return weights;
    }

    public List<int> GetGroupEndWeights()
    {
        List<int> weights = new List<int>();
        string[] strWeights = ConfigAll.constants.GROUP_END_WEIGHT.Split(',');
        foreach (string strWeight in strWeights)
        {
            weights.Add(int.Parse(strWeight));
        }
        return weights;
    }

    public List<int> GetGroupSteps()
    {
        List<int> steps = new List<int>();
        string[] strSteps = ConfigAll.constants.GROUP_WEIGHT_STEP.Split(',');
        foreach (string strStep in strSteps)
        {
            steps.Add(int.Parse(strStep));
        }
        return steps;
    }
}
