/*
 * Keeps the player's persistent record, a protobuf UserInfo stored in user.bin under
 * persistentDataPath, together with the derived level, skin-unlock and reward-timer state. Init
 * must run first: it loads or creates the record, caches the level, fills SkinRequires and
 * UnlockedSkin, and starts the GetTime coroutine. Most mutators change UserInfo and then call
 * SaveData, so the file tracks every change. AddExp and UpdateHighScore both feed
 * UpdateSkinRequire, which shows an unlock popup for a newly reached skin.
 */
using UnityEngine;
using UnityEngine.Networking;
using System.Collections;
using renrivel;
using jalvotia;
using System.IO;
using System;
using System.Collections.Generic;

public class GameUser : MonoBehaviourSingleton<GameUser> {

	public UserInfo UserInfo { get; set; }
	public float NextRewardTime{ get; set; }

	/// <summary>
	/// 43200 seconds.
	/// </summary>
	public const int REWARD_TIME = 12 * 60 * 60; //12h

	public GameConfigSkin CurrentSkin;

	/// <summary>
	/// Server seconds minus realtimeSinceStartup at the moment of the time fetch, so adding
	/// realtimeSinceStartup later estimates the current server time.
	/// </summary>
	private int NetTime;

	public string Skin {
		get { return CurrentSkin.name; }
	}

	public void Init(){
		if(File.Exists(Application.persistentDataPath + "/user.bin")){
			UserInfo = ProtobufHelper.DeSerializeProto<UserInfo>(Application.persistentDataPath + "/user.bin");
		}

		// Reached when the file is absent or deserialization returned null.
		if(UserInfo == null){ //New User

			UserInfo = new UserInfo();

			//Init Player Level 0
			GameConfigPlayerLevel level = GameConfig.GetSingleton().GetLevel(0);
			level.unlockCards.ForEach(c => UserInfo.UnlockedCards.Add(c));
			level.unlockSpecials.ForEach(c => UserInfo.UnlockedSpecials.Add(c));

			// Stored as seconds since the Unix epoch, measured from DateTime.Now.
			UserInfo.RegDate = (int)(DateTime.Now - new DateTime(1970 , 1 , 1)).TotalSeconds;
			UserInfo.DailyTask = 1;

			SaveData();
		}

		CurrentSkin = GameConfig.GetSingleton().ConfigAll.skins.Find(s=> s.typeId == UserInfo.Skin);
		UISystem.GetSingleton().UITheme = Skin;


		// The dictionary is cleared because Add throws on a duplicate key if Init runs again;
		// IsUnlocked reads key 0 as game count, 1 as player level and 2 as highest score.
		SkinRequires.Clear();
		SkinRequires.Add(0 , PlayerPrefs.GetInt("GameCount" , 0));
		SkinRequires.Add(2 , (int)UserInfo.highestScore);
		SkinRequires.Add(1 , GetCurrentLevel().level);

		UnlockedSkin.Clear();

		// Skins already reached at load are recorded silently, so UpdateSkinRequire only shows
		// popups for ones crossed later.
		foreach(var skin in GameConfig.GetSingleton().ConfigAll.skins){
			if(IsUnlocked(skin)) UnlockedSkin.Add(skin.typeId);
		}

		StartCoroutine(GetTime());
	}

	List<int> UnlockedSkin = new List<int>();

	public Dictionary<int , int> SkinRequires = new Dictionary<int, int>();

	/// <summary>
	/// Cached after the first call; AddExp replaces the cache on level change.
	/// </summary>
	public GameConfigPlayerLevel GetCurrentLevel(){
		if(CurrentLevel == null){
			CurrentLevel = GameConfig.GetSingleton().GetLevel(UserInfo.Exp);
		}
		return CurrentLevel;
	}

	public void SaveData(){
		ProtobufHelper.SerializeToFile(Application.persistentDataPath + "/user.bin" , UserInfo);
	}
		
	public void SetDailyTask(int task){
		UserInfo.DailyTask = task;
		UserInfo.IsFinishDailyTask = false;
		UserInfo.DailyTaskCount1 = 0;
		UserInfo.DailyTaskCount2 = 0;
		SaveData();
	}

	public void ResetGame(){
		UserInfo.Current = null;
		UserInfo.Last = null;
		SaveData();
	}


	GameConfigPlayerLevel CurrentLevel;

	/// <summary>
	/// Returns true when the player levels up, the top level included. Assumes CurrentLevel is
	/// already set, e.g. by Init.
	/// </summary>
	public bool AddExp(int exp){
		
		UserInfo.Exp += (uint)exp;
		var level = GameConfig.GetSingleton().GetLevel(UserInfo.Exp);
		//Check 升级
		if(level.level != CurrentLevel.level){
			CurrentLevel = level;
			EventUtil.CheckEvent("Level_Finish");

			//Unlock Cards and Specials
			level.unlockCards.ForEach(c => UserInfo.UnlockedCards.Add(c));
			level.unlockSpecials.ForEach(c => UserInfo.UnlockedSpecials.Add(c));

			var ui = UISystem.GetSingleton().LoadWidget<UILevelup>("UI_Levelup" , "UI_Levelup" + level.level);
			ui.SetPlayerLevel(CurrentLevel);

			UpdateSkinRequire();

			return true;
		}else{
			return false;
		}
	}

	public bool IsLevelMax(){
		// At max level when the level past this level's maxExp is this one (GetLevel falls back to
		// the last level); for example, maxExp 500 asks for level data at 501.
		return (GameConfig.GetSingleton().GetLevel((uint)(CurrentLevel.maxExp + 1)).level == CurrentLevel.level);
	}

	/// <summary>
	/// Fraction of the way through the current level, e.g. previous maxExp 500, current maxExp 800,
	/// Exp 650 gives (650 - 500) / 300 = 0.5; level 1 starts from 0.
	/// </summary>
	public float GetLevelProgress(){
		var lastExp = (CurrentLevel.level == 1)?0:GameConfig.GetSingleton().GetLevelById(CurrentLevel.level - 1).maxExp;
		var max = (float)(CurrentLevel.maxExp - lastExp);

		return (UserInfo.Exp - lastExp) / max;
	}

	public void SetCurrentInfo(UserInfo.GameInfo info){
		UserInfo.Current = info;

		//If is null mean game over. just clear last steps.
		if(info == null){
			UserInfo.Last = null;
		}
		else{
			// Copies each card into a new CardInfo, so the saved list does not share objects with
			// info.
			UserInfo.FuncCards.Clear();
			foreach(var f in info.FuncCards){
				var fc = new UserInfo.CardInfo();
				fc.Number = f.Number;
				fc.Type = f.Type;
				fc.SubNumber = f.SubNumber;
				UserInfo.FuncCards.Add(fc);
			}

			UpdateHighScore();
		}


		SaveData();
	}

	public void SetLastInfo(UserInfo.GameInfo info){
		UserInfo.Last = info;
		SaveData();
	}

	/// <summary>
	/// Requires UserInfo.Current to be non-null; the score is Score times ScoreTimes.
	/// </summary>
	public void UpdateHighScore(){
		long score = UserInfo.Current.Score * UserInfo.Current.ScoreTimes;
		if(UserInfo.highestScore < score){
			//Upload Score to GameCenter
			var args1 = new CmdEvent.ReportScoreArgs(){
				Board = "LEADERBOARD_ID", //GameCenter ID
				Score = score
			};

			// Parallel to achvs by index; a threshold counts only when the score is strictly
			// greater. For example, 2000 × 3 = 6000 passes 1000 and 5000, sending the first two
			// achievements.
			int[] scores = new int[]{1000,5000,10000,50000,100000,1000000,10000000};
			string[] achvs = new string[]{
				"ACHIEVEMENT_ID_1",
				"ACHIEVEMENT_ID_2",
				"ACHIEVEMENT_ID_3",
				"ACHIEVEMENT_ID_4",
				"ACHIEVEMENT_ID_5",
				"ACHIEVEMENT_ID_6",
				"ACHIEVEMENT_ID_7"
			};

			for(int i = 0 ; i < scores.Length ; i ++){
				int s = scores[i];

				// The Score_ PlayerPrefs key makes each achievement send only once per device.
				if(args1.Score > s && !PlayerPrefs.HasKey("Score_" + s)){
					PlayerPrefs.SetInt("Score_" + s , 1);

					var args2 = new CmdEvent.GetAchvArgs(){
						AchvName = achvs[i],
						Progress = 100
					};
					GameEngine.GetSingleton().SendEvent(new IEvent(-50000 , args2));
				}
			}

			GameEngine.GetSingleton().SendEvent(new IEvent(-50100 , args1));
		}
		UserInfo.highestScore = Math.Max(UserInfo.highestScore , score);

		UpdateSkinRequire();
	}

	/// <summary>
	/// Requires UserInfo.Last to be non-null; a single undo step is kept, since Last is cleared.
	/// </summary>
	public void Undo(){
		UserInfo.Current = UserInfo.Last;
		UserInfo.Last = null;
		UserInfo.Current.UndoCount = 0;
		SaveData();
	}

	public void GetRewardCard(){
		// The saved value is in estimated server seconds, while the property is in
		// realtimeSinceStartup seconds; both are 12 hours ahead.
		UserInfo.NextRewardTime = NetTime + (int)Time.realtimeSinceStartup + REWARD_TIME;
		NextRewardTime = Time.realtimeSinceStartup + REWARD_TIME;

		var card = new UserInfo.CardInfo(){Type = 3};
		UserInfo.FuncCards.Add(card);
		// The same card object goes into both lists.
		if(UserInfo.Current != null) UserInfo.Current.FuncCards.Add(card);

		SaveData();
	}

	public bool IsUnlocked(GameConfigSkin skin){

		// Debug builds treat every skin as unlocked.
		if(Debug.isDebugBuild){
			return true;
		}else{
			return SkinRequires[(int)skin.requireType] >= skin.requireCount;
		}
	}

	public void UpdateSkinRequire(){
		SkinRequires[0] = PlayerPrefs.GetInt("GameCount" , 0);
		SkinRequires[2] = (int)UserInfo.highestScore;
		SkinRequires[1] = GetCurrentLevel().level;

		foreach(var skin in GameConfig.GetSingleton().ConfigAll.skins){
			if(IsUnlocked(skin) && !UnlockedSkin.Contains(skin.typeId)){
				UnlockedSkin.Add(skin.typeId);
				var ui = UISystem.GetSingleton().LoadWidget<UIUnlockSkin>("UI_UnlockSkin" , string.Empty);
				ui.SetInfo(skin);
				// Stops after the first newly unlocked skin, so at most one popup per call; others
				// are picked up on later calls.
				break;
			}
		}
	}

	public void SwitchSkin(GameConfigSkin skin){
		CurrentSkin = skin;
		UserInfo.Skin = skin.typeId;
		SaveData();
	}

	private IEnumerator GetTime(){
		while(true){
			UnityWebRequest www = UnityWebRequest.Get("https://www.google.cn");

			yield return www.SendWebRequest();
			// Only network errors retry, after a 10 second wait; the loop ends after the first
			// successful response.
			if(www.isNetworkError){
				yield return new WaitForSeconds(10);
			}else{
				var date = www.GetResponseHeader("Date");
				DateTime dt = DateTime.Parse(date); // Wed, 08 Jun 2016 08:29:28 GMT
				// Ticks are 100 ns, so dividing by 10^7 gives seconds since year 1.
				var ts = (int)(dt.Ticks / (10 * 1000 * 1000)); // seconds after 0001/1/1 00:00 when there is no error.

				NetTime = ts - (int)Time.realtimeSinceStartup;
				// Zero means no reward time was ever set, so the reward becomes available
				// immediately.
				if(UserInfo.NextRewardTime == 0){
					UserInfo.NextRewardTime = ts;
					SaveData();
				}

				// Converts the remaining server seconds to local realtime, clamped at 0; e.g. 1000
				// seconds left gives realtimeSinceStartup + 1000.
				NextRewardTime = Time.realtimeSinceStartup + Math.Max((UserInfo.NextRewardTime - ts) , 0);

				break;
			}
		}
	}
}
