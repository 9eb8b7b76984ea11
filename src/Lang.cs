/*
 * Looks up localized strings from a compressed plist asset keyed by text key and then by
 * uppercased system-language name.
 */
using UnityEngine;
using renrivel;

public class Lang : MonoBehaviourSingleton<Lang> {
	PList texts;

	public string CurrentLang;

	public void Init(){
		Debug.Log("CurrentLang:" + Application.systemLanguage.ToString());
		CurrentLang = Application.systemLanguage.ToString().ToUpper();

		var txt = NBAssetBundleManager.GetSingleton().LoadAsset<TextAsset>("Data/Lang");
		texts = new PList(GameUtil.Decompress(txt.bytes));
	}

	public string GetText(string key , params string[] replaces){
		if(texts == null || !texts.ContainsKey(key)){
			// Falls back to the key itself, also used before Init.
			return key;
		}else{
			var dict = texts[key] as PList;

			string text = key;
			if(dict.ContainsKey(CurrentLang)){
				text = dict[CurrentLang] as string;
			}else if(dict.ContainsKey("ENGLISH")){
				text = dict["ENGLISH"] as string;
			}

			if(replaces == null){
				return text;
			}else{
				for(int i = 0 ; i < replaces.Length ; i ++){
					// Placeholders are positional: "Score {0}" with "5" gives "Score 5".
					text = text.Replace("{" + i + "}" , replaces[i]);
				}
				return text;
			}
		}
	}
}
