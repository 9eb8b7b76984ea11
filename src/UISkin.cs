/*
 * Builds the skin list. Start clones the item template once per configured skin under Ctn_list and
 * adds a UISkinItem to each clone. It then counts the unlocked skins and shows them as
 * "unlocked/total". Closing goes back to the pause screen unless the start screen is open.
 */
using UnityEngine;
using System.Collections.Generic;

public class UISkin : UI_SkinBase
{

    private void Start()
    {
        AddButtonOnClick(Btn_Close, OnClickClose);
        GameObject prefab = Child[UI_itemSkin];
        List<renrivel.GameConfigSkin> skins = MonoBehaviourSingleton<GameConfig>.GetSingleton().ConfigAll.skins;
        int index = 0;
        foreach (var item in skins)
        {
            // SetInfo runs right after AddComponent and before the item's Start, so Start already
            // sees IsUnlocked and Config.
            UISkinItem skin = Object.Instantiate(prefab, Child[Ctn_list].transform).AddComponent<UISkinItem>();
            skin.SetInfo(item);
            if (skin.IsUnlocked)
            {
                index++;
            }
        }

        // The template is hidden only after cloning, so the clones stay active.
        prefab.SetActive(false);
        SetText(Txt_unlock, index.ToString() + "/" + skins.Count);
    }
   

	// Update is called once per frame
	void Update () {
	
	}
    private void OnClickClose()
    {
        CloseSelf();
        // When no start screen is loaded, the list was opened from a game, so the pause screen is
        // reopened.
        if (!MonoBehaviourSingleton<UISystem>.GetSingleton().hasWidgetByClass<UIStart>())
        {
            MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIPause>("UI_Pause");
        }
    }
}
