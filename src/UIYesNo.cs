/*
 * A two-button confirm box: Btn_OFF reports false and Btn_On reports true to MsgCallback with
 * Args, and then the box unloads itself by GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIYesNo : IUIBox
{
    // Use this for initialization
    void Start()
    {
        RegisterClickEvent(Btn_OFF, OnLeftBtnClicked);
        RegisterClickEvent(Btn_On, OnRightBtnClicked);
    }
    

    void OnDestroy()
    {
    }
    /// <summary>
    /// A null label keeps the current text, so either button can be relabelled on its own.
    /// </summary>
    public void setBtnLabel(string leftLabel = null, string rightLabel = null)
    {
        if (leftLabel != null)
        {
            SetText(Btn_OFF, leftLabel);
        }

        if (rightLabel != null)
        {
            SetText(Btn_On, rightLabel);
        }
    }

    /// <summary>
    /// The single-text overload goes to the content field.
    /// </summary>
    public override void SetText(string text)
    {
        SetText(Txt_content, text);
    }

    public void OnLeftBtnClicked(GameObject go, BaseEventData eventData)
    {
        if (MsgCallback != null)
        {
            // The callback runs before this box unloads, so it can already open or unload other
            // widgets.
            MsgCallback(false, Args);
        }
        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget(gameObject.name);

        
    }

    public void OnRightBtnClicked(GameObject go, BaseEventData eventData)
    {
        if (MsgCallback != null)
        {
            // Confirm reports true; UIPause's restart acts only on this value.
            MsgCallback(true, Args);
        }
        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget(gameObject.name);
    }
}
