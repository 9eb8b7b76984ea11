/*
 * Card effect screen: SetCard uses iTween to move the UI_Card child from the given card's world
 * position to its own place over 1.5 seconds. AnimateFinish sends BLOCKLOGIC_REMOVE, then closes
 * the screen, and IsShowByQueue returns true.
 */
using UnityEngine;

public class UITwenty48 : UI_Twenty48Base {

    public void SetCard(UICard card)
    {
        iTween.MoveFrom(Child[UI_Card].gameObject, card.transform.position, 1.5f);
    }
    private void AnimateFinish()
    {        
        ScriptableSingleton<GameEngine>.GetSingleton().SendEvent(new IEvent((int)GameUtil.ENUM_EVENT.BLOCKLOGIC_REMOVE));
        CloseSelf();        
    }

    private void Start()
    {
        Show(UI_Efx, false);
    }

	// Update is called once per frame
	void Update () {
	
	}
    public override bool IsShowByQueue()
    {
        return true;
    }
}
