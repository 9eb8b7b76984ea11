/*
 * A simple popup with one text field: Awake registers the Text child through Install so SetText
 * can reach it, and dismissPopup asks UISystem to unload the popup by its GameObject name.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopup : IUIWidget
{
    public const string US_TEXT = "Text";
    

    private void Awake()
    {
        Install(
            US_TEXT 
            );
    }

    // Use this for initialization
    public void Start()
    {
        RemoveFullScreenBg(false);
    }

    public void SetText(string text)
    {
        
        SetText(US_TEXT, text);
    }

    public void dismissPopup()
    {
        
        MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget(gameObject.name);
    }
}
