using System;
using System.Collections.Generic;
using System.Linq;
using renrivel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loads the widgets from bundle ui under its own transform, the UI root, and keeps them by key.
/// Widgets that show by queue are shown one at a time, the next when the shown one closes.
/// </summary>
public class UISystem : MonoBehaviourSingleton<UISystem>
{
    private const int CONSOLE_LINES = 20;

    private readonly Dictionary<string, IUIWidget> widgets = new Dictionary<string, IUIWidget>();
    private readonly List<IUIWidget> queue = new List<IUIWidget>();
    private readonly List<string> logs = new List<string>();

    public string UITheme { get; set; } = string.Empty;

    public Camera Camera { get; private set; }

    private void Awake()
    {
        Camera = gameObject.AddComponent<Camera>();
        Application.logMessageReceived += (condition, stackTrace, type) =>
        {
            logs.Add(type + ": " + condition);
            if (logs.Count > CONSOLE_LINES) logs.RemoveAt(0);
        };
    }

    /// <summary>
    /// An empty key registers the widget under its prefab name; a key already loaded gives the
    /// loaded widget.
    /// </summary>
    public T LoadWidget<T>(string name, string key = "") where T : IUIWidget
    {
        if (string.IsNullOrEmpty(key)) key = name;
        IUIWidget loaded;
        if (widgets.TryGetValue(key, out loaded) && loaded != null)
        {
            return loaded as T;
        }

        T widget = Create<T>(name, transform);
        widget.gameObject.name = key;
        widgets[key] = widget;
        if (widget.IsShowByQueue())
        {
            queue.Add(widget);
            // A waiting widget stays active while its caller sets it up; it does not start and is
            // hidden at the end of the frame, until its turn.
            widget.enabled = queue.Count == 1;
        }
        return widget;
    }

    private void LateUpdate()
    {
        foreach (IUIWidget waiting in queue.Skip(1)) waiting.gameObject.SetActive(false);
    }

    /// <summary>
    /// A widget that is part of another one: made under parent and not registered.
    /// </summary>
    public T LoadWidget<T>(string name, Transform parent, bool active = true) where T : IUIWidget
    {
        T widget = Create<T>(name, parent);
        widget.gameObject.SetActive(active);
        return widget;
    }

    public void LoadWidgetAsync<T>(string name) where T : IUIWidget
    {
        LoadWidget<T>(name);
    }

    private T Create<T>(string name, Transform parent) where T : IUIWidget
    {
        GameObject go = Instantiate(NBAssetBundleManager.GetSingleton().LoadAsset<GameObject>("ui", name), parent);
        UIUtil.UpdateSkin(go);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public void UnloadWidget(string key, Action callback = null)
    {
        IUIWidget widget;
        if (widgets.TryGetValue(key, out widget))
        {
            widgets.Remove(key);
            bool shown = queue.Count > 0 && queue[0] == widget;
            queue.Remove(widget);
            if (widget != null) Destroy(widget.gameObject);
            if (shown && queue.Count > 0)
            {
                queue[0].gameObject.SetActive(true);
                queue[0].enabled = true;
            }
        }
        if (callback != null) callback();
    }

    public void Unload(IUIWidget widget)
    {
        string key = widgets.FirstOrDefault(w => w.Value == widget).Key;
        if (key != null) UnloadWidget(key);
        else Destroy(widget.gameObject);
    }

    public void UnloadAllWidget()
    {
        foreach (IUIWidget widget in widgets.Values)
        {
            if (widget != null) Destroy(widget.gameObject);
        }
        widgets.Clear();
        queue.Clear();
    }

    public bool hasWidgetByClass<T>() where T : IUIWidget
    {
        return widgets.Values.Any(w => w != null && w is T);
    }

    public T getWidgetByKey<T>(string key) where T : IUIWidget
    {
        IUIWidget widget;
        return widgets.TryGetValue(key, out widget) && widget != null ? widget as T : null;
    }

    /// <summary>
    /// A message box with only its right-hand button.
    /// </summary>
    public UIYesNo Box(string text)
    {
        UIYesNo box = LoadWidget<UIYesNo>("UI_YesNo");
        box.SetText(text);
        box.Show(IUIBox.Btn_OFF, false);
        return box;
    }

    public UIYesNo BoxYesNo(string text, string left, string right, Action<bool, object> callback, object args, Action<IUIWidget> onLoaded = null)
    {
        UIYesNo box = LoadWidget<UIYesNo>("UI_YesNo");
        box.SetText(text);
        box.setBtnLabel(left, right);
        box.MsgCallback = callback;
        box.Args = args;
        if (onLoaded != null) onLoaded(box);
        return box;
    }

    public UIPopup popup(string text)
    {
        UIPopup popup = LoadWidget<UIPopup>("UI_Popup");
        popup.SetText(text);
        return popup;
    }

    public void SaveCanvas(string path)
    {
        ScreenCapture.CaptureScreenshot(path);
    }

    /// <summary>
    /// Opens the console with the latest log lines, or closes it when it is open.
    /// </summary>
    public void UpdateConsole()
    {
        if (getWidgetByKey<IUIWidget>("UI_Console") != null)
        {
            UnloadWidget("UI_Console");
            return;
        }
        IUIWidget console = LoadWidget<IUIWidget>("UI_Console");
        console.Install("Txt_content");
        console.GetChildComponent<Text>("Txt_content").text = string.Join("\n", logs);
    }
}
