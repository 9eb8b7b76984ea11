/*
 * UI helpers that grey images with per-image copies of a gray material, spawn UI prefabs under the
 * UI system's transform and reskin them, and format seconds as a clock string. UpdateSkin swaps
 * sprites, the pressed sprites of sprite-swap buttons and particle materials for assets of the
 * same name. It loads these with the current UITheme as the first LoadAsset argument and leaves an
 * object unchanged when no such asset loads.
 */
using System;
using UnityEngine;
using renrivel;

public class UIUtil
{
    public static void setImagesGray(Transform tf, bool enableGray, float grayScale = 0.2f)
    {
        if (tf)
        {
            // The true argument includes inactive children as well.
            UnityEngine.UI.Image[] images = tf.gameObject.GetComponentsInChildren<UnityEngine.UI.Image>(true);
            foreach (UnityEngine.UI.Image img in images)
            {
                setImageGray(img, enableGray, grayScale);
            }
        }
    }

    public static void setImageGray(UnityEngine.UI.Image img, bool enableGray, float grayScale = 0.2f)
    {
        if (img)
        {
            if (enableGray)
            {
                // Each call instantiates a fresh copy of the loaded material, so every greyed
                // image carries its own _grayScale value.
                UnityEngine.Material mat = GameObject.Instantiate(Resources.Load<UnityEngine.Material>("Materials/UIGray"));
                mat.SetFloat("_grayScale", grayScale);
                img.material = mat;
            }
            else
            {
                // Clearing the material falls back to the Image's default UI material.
                img.material = null;
            }
        }
    }

    public static GameObject LoadUI(string szName, Vector3 position)
    {
        GameObject prefab = NBAssetBundleManager.GetSingleton ().LoadAsset<GameObject> ("ui", szName);
        GameUtil.Assert(prefab != null, "can not load asset:" + szName);

        GameObject go = GameObject.Instantiate(prefab, UISystem.GetSingleton().transform);
        // A zero vector keeps the prefab's own position, so this call cannot place a UI exactly at
        // the world origin.
        if (!position.Equals(Vector3.zero))
        {
            go.transform.position = position;
        }
        UpdateSkin(go);
        return go;
    }

    public static void UpdateSkin(GameObject go)
    {
        // Without the true argument, components on inactive objects are not reskinned.
        UnityEngine.UI.Image[] images = go.GetComponentsInChildren<UnityEngine.UI.Image>();
        foreach (UnityEngine.UI.Image image in images)
        {
            if (image.sprite != null)
            {
                UnityEngine.Sprite s = NBAssetBundleManager.GetSingleton().LoadAsset<UnityEngine.Sprite>(UISystem.GetSingleton().UITheme, image.sprite.name);
                if (s != null)
                {
                    image.sprite = s;
                }
            }
        }

        UnityEngine.UI.Button[] buttons = go.GetComponentsInChildren<UnityEngine.UI.Button>();
        foreach (UnityEngine.UI.Button button in buttons)
        {
            if (button.transition == UnityEngine.UI.Selectable.Transition.SpriteSwap)
            {
                if (button.spriteState.pressedSprite != null)
                {
                    UnityEngine.Sprite s = NBAssetBundleManager.GetSingleton().LoadAsset<UnityEngine.Sprite>(UISystem.GetSingleton().UITheme, button.spriteState.pressedSprite.name);
                    if (s != null)
                    {
                        // Only the pressed sprite is swapped; the highlighted and disabled sprites
                        // are kept.
                        var spriteState = button.spriteState;
                        spriteState.pressedSprite = s;
                        button.spriteState = spriteState;
                    }
                }
            }
        }

        UnityEngine.ParticleSystemRenderer[] particles = go.GetComponentsInChildren<UnityEngine.ParticleSystemRenderer>();
        foreach (UnityEngine.ParticleSystemRenderer particle in particles)
        {
            if (particle.material != null)
            {
                // Unity names instantiated materials with an " (Instance)" suffix; stripping it
                // recovers the asset name to look up.
                UnityEngine.Material m = NBAssetBundleManager.GetSingleton().LoadAsset<UnityEngine.Material>(UISystem.GetSingleton().UITheme, particle.material.name.Replace(" (Instance)", string.Empty));
                if (m != null)
                {
                    particle.material = m;
                }
            }
        }
    }

    /// <summary>
    /// Example: 3725 seconds gives hours 1, minutes 2 and seconds 5, formatted as 1:2:05; only
    /// seconds are padded to two digits.
    /// </summary>
    public static string GetTimeStr(int seconds)
    {
        int h = seconds / 3600;
        int m = seconds % 3600 / 60;
        int s = seconds % 60;

        return string.Format("{0}:{1}:{2}", h, m, s.ToString("D2"));
    }

}
