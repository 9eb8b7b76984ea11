/*
 * Shows what a locked skin needs: the player's progress from GameUser.SkinRequires, a localized
 * title with the required amount, a "value/required" count, a fill bar and the skin's sprite.
 */
using UnityEngine;
using renrivel;
using UnityEngine.UI;

public class UISkinInfo : UI_SkinInfoBase {


	// Use this for initialization


	private void Start () {
        AddButtonOnClick(Btn_Close, CloseSelf);
	}
	
    public void SetInfo(GameConfigSkin skin)
    {        
        // SkinRequires is indexed by the numeric value of the skin's requirement type.
        int value = MonoBehaviourSingleton<GameUser>.GetSingleton().SkinRequires[(int)skin.requireType];       
        // A highest-score requirement is formatted with GetScoreString (12345 shows as 12.34K),
        // and other types show as plain numbers.
        SetText(Txt_title, MonoBehaviourSingleton<Lang>.GetSingleton().GetText(skin.requireType.ToString() + "_SKIN_UNLOCK", skin.requireType == GameConfigSkin.REQUIRETYPE.HIGHEST_SCORE ? GameUtil.GetScoreString(skin.requireCount) : skin.requireCount.ToString()));
        SetText(Txt_unlock, value + "/" + skin.requireCount);
        // 1f forces float division, so 3 of 4 gives 0.75 and not 0.
        GetChildComponent<Image>(Img_jindutiao).fillAmount = 1f * value / skin.requireCount;
        GetChildComponent<Image>(Plh_Skin).sprite = NBAssetBundleManager.GetSingleton().LoadAsset<Sprite>("ui/Skin_" + skin.name);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
