using System;

/// <summary>
/// A message box: a text and two buttons, with a callback told which one was pressed.
/// </summary>
public class IUIBox : IUIWidget
{
    public const string Btn_OFF = "Btn_OFF";
    public const string Btn_On = "Btn_On";
    public const string Txt_content = "Txt_content";

    public Action<bool, object> MsgCallback;
    public object Args;

    protected virtual void Awake()
    {
        Install(
            Btn_OFF,
            Btn_On,
            Txt_content
        );
    }

    public virtual void SetText(string text)
    {
        SetText(Txt_content, text);
    }

    public void RegisterClickEvent(string name, IUIEventTriggerListener.VoidDelegate callback)
    {
        IUIEventTriggerListener.Get(Child[name]).onClick = callback;
    }
}
