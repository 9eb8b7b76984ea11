using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Base of every screen and part of a screen. Install records the named objects of the widget in
/// Child; texts are looked up in Lang by key.
/// </summary>
public class IUIWidget : IEventObserver
{
    public Dictionary<string, GameObject> Child { get; } = new Dictionary<string, GameObject>();

    /// <summary>
    /// Finds each name on the widget itself or a descendant, inactive ones included. A freshly
    /// instantiated widget still carries the "(Clone)" suffix on its own name.
    /// </summary>
    public void Install(params string[] names)
    {
        Transform[] all = GetComponentsInChildren<Transform>(true);
        foreach (string name in names)
        {
            foreach (Transform t in all)
            {
                if (t.gameObject.name == name || (t == transform && t.gameObject.name == name + "(Clone)"))
                {
                    Child[name] = t.gameObject;
                    break;
                }
            }
        }
    }

    public void Show(string name, bool visible = true)
    {
        Child[name].SetActive(visible);
    }

    public void SetText(string name, string key, params string[] replaces)
    {
        Child[name].GetComponentInChildren<Text>(true).text = MonoBehaviourSingleton<Lang>.GetSingleton().GetText(key, replaces);
    }

    public void AddButtonOnClick(string name, UnityAction callback)
    {
        Child[name].GetComponent<Button>().onClick.AddListener(callback);
    }

    public T GetChildComponent<T>(string name)
    {
        return Child[name].GetComponent<T>();
    }

    public void CloseSelf()
    {
        MonoBehaviourSingleton<UISystem>.GetSingleton().Unload(this);
    }

    public virtual bool IsShowByQueue()
    {
        return false;
    }

    /// <summary>
    /// UISystem puts no full-screen background behind widgets, so there is none to remove.
    /// </summary>
    public void RemoveFullScreenBg(bool remove)
    {
    }
}
