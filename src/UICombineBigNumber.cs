/*
 * Queued popup announcing a reached number: the title shows that number and the text shows its
 * double, such as 512 and 1024.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICombineBigNumber : UI_CombineBigNumberBase {

    void Start() {
        AddButtonOnClick(Btn_Close, CloseSelf);
    }

    void Update() {
    }

    public override bool IsShowByQueue() {
        return true;
    }

    public void SetNumber(int number, int reward) {
        SetText(Txt_title, MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Unlock_Number_Tips1", number.ToString()));
        SetText(Txt_content, MonoBehaviourSingleton<Lang>.GetSingleton().GetText("Unlock_Number_Tips2", (number * 2).ToString()));
    }

}
