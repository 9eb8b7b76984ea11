/*
 * Start screen: the start button closes it and loads the main screen, and the skin button opens
 * the skin list. A player without the FinishTutorial key has the game reset when this screen
 * starts.
 */
using UnityEngine;


public class UIStart : UI_StartBase
{
	// Use this for initialization

    bool CanGetReward;
	private void Start () {
        AddButtonOnClick(Btn_Start, OnClickStart);
        AddButtonOnClick(Btn_Skin, OnClickSkin);

        if (!PlayerPrefs.HasKey("FinishTutorial"))
        {
            MonoBehaviourSingleton<GameUser>.GetSingleton().ResetGame();
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void OnClickStart()
    {
        CloseSelf();
        EventUtil.CheckEventOnce("First_Start_button");
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UIMain>("UI_Main");
    }
    private void OnClickSkin()
    {
        MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UISkin>("UI_Skin");
    }
    private void OnClickGetRefresh()
    {
        if (CanGetReward)
        {
            // The PlayerPrefs key is built from the enum name, here "CardSORT", and it is set
            // before the info screen opens, so that screen appears only once per stored
            // preferences.
            UICard.TYPE type = UICard.TYPE.SORT;
            if (!PlayerPrefs.HasKey("Card" + type))
            {
                PlayerPrefs.SetInt("Card" + type, 1);
                UICardInfo cardInfo = MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidget<UICardInfo>("UI_CardInfo");
                cardInfo.SetCardType(type);
            }
            // The flag is cleared before the reward, so one grant is made for each time it is set.
            CanGetReward = false;
            MonoBehaviourSingleton<GameUser>.GetSingleton().GetRewardCard();
        }
    }
}
