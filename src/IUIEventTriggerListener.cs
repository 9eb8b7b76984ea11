/*
 * Get returns the object's existing listener or adds one, so every caller for that object shares
 * the same onDown, onUp and onClick fields, and a plain assignment replaces an earlier subscriber.
 * Each handler passes its own object and the event data to its callback, and does nothing when
 * that callback is null.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Forwards pointer down, up and click on its object to callbacks.
/// </summary>
public class IUIEventTriggerListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
{
    public delegate void VoidDelegate(GameObject go, BaseEventData eventData);

    public VoidDelegate onDown;
    public VoidDelegate onUp;
    public VoidDelegate onClick;

    public static IUIEventTriggerListener Get(GameObject go)
    {
        return go.GetComponent<IUIEventTriggerListener>() ?? go.AddComponent<IUIEventTriggerListener>();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (onDown != null) onDown(gameObject, eventData);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (onUp != null) onUp(gameObject, eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (onClick != null) onClick(gameObject, eventData);
    }
}
