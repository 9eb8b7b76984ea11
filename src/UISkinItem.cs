/*
 * One entry in the skin list. UISkin calls SetInfo before this component's Start, recording the
 * config and unlock state; the preview sprite is loaded only for unlocked skins. Start then shows
 * the locked or unlocked image and marks the skin currently in use. A click on an unlocked skin
 * that is not the current theme switches theme and skin, then rebuilds the UI with only the skin
 * list reopened. A click on a locked skin opens its unlock info.
 */
using UnityEngine;
using renrivel;
using UnityEngine.UI;

public class UISkinItem : UI_itemSkinBase {


    public bool IsUnlocked;

    GameConfigSkin Config;
	// Use this for initialization
	void Start () {
        AddButtonOnClick(Img_1, OnClick);
        AddButtonOnClick(Img_2, OnClick);
        Show(Img_1, !IsUnlocked);
        Show(Img_2, IsUnlocked);
        // Config is set by SetInfo, which must run before Start.
        Show(Img_4, MonoBehaviourSingleton<GameUser>.GetSingleton().UserInfo.Skin == Config.typeId);
	}

	void Update () {
	
	}
	
    public void SetInfo(GameConfigSkin skin)
    {
        IsUnlocked = MonoBehaviourSingleton<GameUser>.GetSingleton().IsUnlocked(skin);
        if (IsUnlocked)
        {            
            GetChildComponent<Image>(Img_2).sprite = NBAssetBundleManager.GetSingleton().LoadAsset<Sprite>("ui/Skin_" + skin.name);
        }

        Config = skin;
    }
    private void OnClick()
    {
        if (IsUnlocked)
        {
            // Clicking the skin already in use does nothing.
            if (!MonoBehaviourSingleton<UISystem>.GetSingleton().UITheme.Equals(Config.name))
            {
                MonoBehaviourSingleton<UISystem>.GetSingleton().UITheme = Config.name;
                MonoBehaviourSingleton<GameUser>.GetSingleton().SwitchSkin(Config);                
                // Every widget is unloaded so screens are rebuilt with the new theme, and only the
                // skin list is loaded again.
                MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadAllWidget();
                MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UISkin>("UI_Skin");
            }
        }
        else
        {
            // LoadWidget returns the new component, so it can be filled straight away.
            UISkinInfo info = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UISkinInfo>("UI_SkinInfo");
            info.SetInfo(Config);            
        }
    }
}
