/*
 * When AnimateFinish is called, pauses this object's Animator for DelayTime seconds, optionally
 * hiding its Image for the wait, then enables both again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;
using System.Collections.Generic;
using UnityEngine.UI;

public class AnimatorDelay : MonoBehaviour
{
    public bool AutoHide;
    public float DelayTime = 2;


    void Start()
    {

    }

    void Update()
    {

    }
    void AnimateFinish()
    {
        StartCoroutine(ShowShopAnim());
    }
    IEnumerator ShowShopAnim()
    {
        Animator animator = GetComponent<Animator>();
        Image renderer = GetComponent<Image>();
        animator.enabled = false;

        // The Image is optional; without one, or with AutoHide off, only the Animator is paused.
        if (AutoHide && renderer)
        {
            renderer.enabled = false;
        }
        // Calling AnimateFinish again during the wait starts a second coroutine that runs
        // alongside this one.
        yield return new WaitForSeconds(DelayTime);
        animator.enabled = true;
        if (AutoHide && renderer)
        {
            renderer.enabled = true;
        }
    }
}
