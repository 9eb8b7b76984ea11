using System;
using UnityEngine;

/// <summary>
/// A component that handles events. Its handlers stop receiving events once it is destroyed.
/// </summary>
public class IEventObserver : MonoBehaviour
{
    public void SubscribeEvent(int id, Func<IEvent, bool> handler)
    {
        ScriptableSingleton<GameEngine>.GetSingleton().Subscribe(id, this, handler);
    }
}
