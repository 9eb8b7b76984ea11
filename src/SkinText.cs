/*
 * Keeps a Text's colour, font size and outline in step with the UI theme. Awake stores the
 * component's starting values as Default. Start and any later UpdateSkin call apply the first Data
 * entry whose name equals the UITheme, or Default when none matches, so UpdateSkin relies on Awake
 * having run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class SkinText : MonoBehaviour {
    [Serializable]
    public class SkinTextData
    {
        public string name;
        public Color Color = Color.black;
        public int fontSize;
        public bool hasOutline;
    }

    public SkinTextData[] Data;

    private SkinTextData Default;

    void Awake()
    {
        Text text = GetComponent<Text>();
        Default = new SkinTextData
        {
            Color = text.color,
            fontSize = text.fontSize,
            hasOutline = GetComponent<Outline>()!=null,
        };
    }

	// Use this for initialization
	void Start () {
        UpdateSkin();
    }

    public void UpdateSkin()
    {
        foreach (SkinTextData data in Data)
        {
            if (UISystem.GetSingleton().UITheme.Equals(data.name))
            {
                SetSkin(data);
                return;
            }
        }

        SetSkin(Default);
    }

    private void SetSkin(SkinTextData skin)
    {
        Text text = GetComponent<Text>();

        text.color = skin.Color;

        // A fontSize of zero or less keeps the current size, and a font named Arial is never
        // resized.
        if (skin.fontSize > 0 && !text.font.name.Equals("Arial"))
        {
            text.fontSize = skin.fontSize;
        }

        Outline outline = GetComponent<Outline>();
        if (outline != null)
        {
            outline.enabled = skin.hasOutline;
        }
    }

	// Update is called once per frame
	void Update () {
	}
}
