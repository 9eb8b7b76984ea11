/*
 * Announces an unlockable skin. SetInfo stores the skin and fills in the localized title, the
 * "value/required" count and the sprite. Use applies the theme, switches the skin, sends
 * EVENT_UI_SKIN and closes the screen, while Close leaves the skin unchanged. IsShowByQueue
 * returns true.
 */
using UnityEngine;
using renrivel;
using UnityEngine.UI;

public class UIUnlockSkin : UI_UnlockSkinBase {

	// Use this for initialization
    GameConfigSkin ConfigSkin;
	void Start () {
        AddButtonOnClick(Btn_Close, CloseSelf);
        AddButtonOnClick(Btn_jixu, OnClickUse);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnClickUse()
    {
        // ConfigSkin comes from SetInfo, so SetInfo must run before the use button is pressed.
        MonoBehaviourSingleton<UISystem>.GetSingleton().UITheme = ConfigSkin.name; 
        MonoBehaviourSingleton<GameUser>.GetSingleton().SwitchSkin(ConfigSkin);        
        // Instead of unloading every widget, as UISkinItem does, this sends the event to
        // GameEngine listeners.
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.EVENT_UI_SKIN));
        CloseSelf();
    }
    public override bool IsShowByQueue()
    {
        return true;
    }   
    public void SetInfo(GameConfigSkin skin)
    {
        ConfigSkin = skin;
        int value = MonoBehaviourSingleton<GameUser>.GetSingleton().SkinRequires[(int)skin.requireType];           
        // Uses the same formatting as UISkinInfo: a highest-score requirement goes through
        // GetScoreString, and other types use plain numbers.
        SetText(Txt_title, MonoBehaviourSingleton<Lang>.GetSingleton().GetText(skin.requireType.ToString() + "_SKIN_UNLOCK", skin.requireType == GameConfigSkin.REQUIRETYPE.HIGHEST_SCORE ? GameUtil.GetScoreString(skin.requireCount) : skin.requireCount.ToString()));
        SetText(Txt_unlock, value + "/" + skin.requireCount);
        GetChildComponent<Image>(Plh_Skin).sprite = NBAssetBundleManager.GetSingleton().LoadAsset<Sprite>("ui/Skin_" + skin.name);
    }      
}
