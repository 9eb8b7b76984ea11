/*
 * Provides debug-build speed controls and an on-screen toggle for the UIDebug panel. Ctrl+S and
 * Ctrl+D switch Time.timeScale between the base value captured in Start and a faster or slower
 * value. OnGUI draws a Debug button that loads or unloads UI_Debug.
 */
using UnityEngine;

public class Debugger : MonoBehaviourSingleton<Debugger>
{
    public float normaiTimeScale;
    /// <summary>
    /// AddSpeed and SlowSpeed share this flag, so each press flips it: from normal, Ctrl+S gives
    /// twice the base and Ctrl+D a tenth of it, and a following press of either key returns to the
    /// base.
    /// </summary>
    private bool isNormalSpeed = true;

    private bool isCtrlDown;
    private GUIStyle debugStyle;
    private GUIStyle debugBtnStyle;

    // Use this for initialization
    void Start()
    {
        normaiTimeScale = Time.timeScale;

        debugStyle = new GUIStyle();
        debugStyle.fontSize = 50;
        debugStyle.normal.textColor = new Color(1.0f, 1.0f, 1.0f, 0.5f);

        debugBtnStyle = new GUIStyle();
        debugBtnStyle.fontSize = 50;
        debugBtnStyle.alignment = TextAnchor.MiddleCenter;
        debugBtnStyle.normal.textColor = new Color(0.0f, 0.0f, 0.0f, 0.5f);
    }

    void Update()
    {
        if (!Debug.isDebugBuild) return;
        // Ctrl state is tracked from key down and key up events, so S and D only act while a Ctrl
        // key is held.
        if (Input.GetKeyDown(KeyCode.LeftControl) || Input.GetKeyDown(KeyCode.RightControl))
        {
            isCtrlDown = true;
        }
        if (Input.GetKeyUp(KeyCode.LeftControl) || Input.GetKeyUp(KeyCode.RightControl))
        {
            isCtrlDown = false;
        }

        if (!isCtrlDown)
        {
            return;
        }

        if (Input.GetKeyDown(KeyCode.S))
        {
            AddSpeed();
        }

        if (Input.GetKeyDown(KeyCode.D))
        {
            SlowSpeed();
        }
    }

    public void AddSpeed()
    {
        isNormalSpeed = !isNormalSpeed;
        if (isNormalSpeed)
        {
            Time.timeScale = normaiTimeScale;
        }
        else
        {
            Time.timeScale = normaiTimeScale * 2;
        }
    }

    public void SlowSpeed()
    {
        isNormalSpeed = !isNormalSpeed;
        if (isNormalSpeed)
        {
            Time.timeScale = normaiTimeScale;
        }
        else
        {
            Time.timeScale = normaiTimeScale / 10;
        }
    }

    void OnGUI()
    {
        // The button's top edge scales with screen height, so a height of 1334 pixels puts it at y
        // = 1234 and 2668 pixels at y = 2468; the null check skips drawing until Start has built
        // the styles.
        if(Debug.isDebugBuild
            && debugStyle != null
            && GUI.Button(new Rect(10, Screen.height - 100 * (Screen.height / 1334f) , 150, 100), "Debug", debugBtnStyle))
        {
            if (MonoBehaviourSingleton<UISystem>.GetSingleton().hasWidgetByClass<UIDebug>())
            {
                MonoBehaviourSingleton<UISystem>.GetSingleton().UnloadWidget("UI_Debug", null);
            }
            else
            {
                MonoBehaviourSingleton<UISystem>.GetSingleton().LoadWidgetAsync<UIDebug>("UI_Debug");
            }
        }
    }

    
}
