/*
 * Shows one of two images at startup based on the system language: ImageCn for Simplified Chinese,
 * ImageEn for every other language.
 */
using UnityEngine;

public class SwitchImage : MonoBehaviour {

    public GameObject ImageCn;
    public GameObject ImageEn;
    // Use this for initialization
    void Start () {
        ImageEn.SetActive(true);
        ImageCn.SetActive(true);
        // Chinese and ChineseTraditional take the else branch as well, so they show ImageEn.
        if (Application.systemLanguage.Equals(SystemLanguage.ChineseSimplified))
        {
            ImageEn.SetActive(false);
        }
        else
        {
            ImageCn.SetActive(false);
        }

    }
	
	void Update () {
		
	}
}
