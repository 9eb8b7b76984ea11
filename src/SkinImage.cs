/*
 * On Start, sets the required Image's colour from the first Data entry whose name equals the UI
 * system's UITheme; with no matching entry the colour stays as it was.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[RequireComponent(typeof(Image))]
public class SkinImage : MonoBehaviour {
    [Serializable]
    public class SkinImageData
    {
        public string name;
        public Color color;
    };

    public SkinImageData[] Data;

    // Use this for initialization
    void Start () {
        foreach (SkinImageData data in Data)
        {
            if (UISystem.GetSingleton().UITheme.Equals(data.name))
            {
                GetComponent<Image>().color = data.color;
                break;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
