using System.Collections.Generic;
using UnityEngine;

public class EventUtil : MonoBehaviour {
	/// <summary>
	/// These fixed codes are not keys of EVENTS, which CheckEvent looks up by its readable names.
	/// </summary>
	public const string Finish_2048_1 = "ulhtee";

	public const string Finish_2048_3 = "behlik";

	public const string Finish_2048_5 = "m0y1ww";

	public const string Game_Count_1 = "vsgh2u";

	public const string Game_Count_5 = "ssuplu";

	public const string Game_Count_10 = "x4ickx";

	public const string Gift_Check = "9xyaqc";

	public const string Refresh_Check = "ognshr";

	public const string Withdrew_Check = "3aqcc0";

	public const string Continue_Check = "g2b6pi";

	public const string Super_Use = "k57mm3";

	/// <summary>
	/// Maps each readable event name to a short code. Lookups go by the readable name, for example
	/// "Game_Start" finds "fn3knt".
	/// </summary>
	public static Dictionary<string, string> EVENTS = new Dictionary<string, string> {
		{
			"Merge_128",
			"bk6o9y"
		},
		{
			"Merge_256",
			"vk81an"
		},
		{
			"Merge_512",
			"coydhw"
		},
		{
			"Merge_1024",
			"cfi5ld"
		},
		{
			"Daily_Task_Finish",
			"l3atqo"
		},
		{
			"Level_Finish",
			"xzrz65"
		},
		{
			"Native_Click",
			"r0asbk"
		},
		{
			"Tips_Click",
			"iezjyf"
		},
		{
			"Levelup_Click",
			"yu1cce"
		},
		{
			"Pause_Click",
			"mi389x"
		},
		{
			"Withdraw_Use",
			"ex1i80"
		},
		{
			"Drawfive_Use",
			"ov90vm"
		},
		{
			"Bomb_Use",
			"fcbbtf"
		},
		{
			"SuperBomb_Use",
			"p9mdr6"
		},
		{
			"Printcard_Use",
			"i8uv65"
		},
		{
			"Storage_Use",
			"4bct7f"
		},
		{
			"Refresh_Use",
			"diynn7"
		},
		{
			"Sort_Use",
			"hnyhuo"
		},
		{
			"Game_Finish",
			"e4tzag"
		},
		{
			"Recycling_Use",
			"btpii3"
		},
		{
			"Daily_Task_Click",
			"59flo1"
		},
		{
			"Restart_Click",
			"48immi"
		},
		{
			"To_Restart_Click" ,
			"60rmqc"
		},
		{
			"First_Merge",
			"vzogdv"
		},
		{
			"First_Combox2" ,
			"78lobe"
		},
		{
			"First_Combox3" ,
			"jgz34i"
		},
		{
			"First_Combox4" ,
			"atuo8r"
		},
		{
			"First_Start_button" ,
			"wru88y"
		},
		{
			"Daily_gift_Get" ,
			"g2nppe"
		},
		{
			"Daily_gift_Check" ,
			"qfloil"
		},
		{
			"Daily_gift_Click" ,
			"uulakd"
		},
		{
			"Game_Start" ,
			"fn3knt"
		}
	};

    /// <summary>
    /// Records the event by storing 1 in PlayerPrefs under fbEventName. That same key is what
    /// CheckEventOnce tests with HasKey.
    /// </summary>
    public static void CheckEvent (string name, string fbEventName) {
		PlayerPrefs.SetInt (fbEventName, 1);
	}

	public static void CheckEvent (string fbEventName) {
		// Only names listed in EVENTS are recorded, so an unknown name writes nothing. A null name
		// throws, because Dictionary rejects null keys.
		if (EVENTS.ContainsKey (fbEventName)) {
			CheckEvent (EVENTS [fbEventName], fbEventName);
		}
	}

	public static void CheckEventOnce (string fbEventName) {
		// The stored flag persists in PlayerPrefs, so a listed name is written at most once. A
		// name missing from EVENTS never gets a key, so every call repeats the lookup and still
		// does nothing.
		if (!PlayerPrefs.HasKey (fbEventName)) {
			CheckEvent (fbEventName);
		}
	}
}
