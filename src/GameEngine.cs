using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delivers events to the handlers subscribed to their id, in subscription order, until one
/// returns true, and installs and starts the game's plugins.
/// </summary>
public class GameEngine : ScriptableSingleton<GameEngine>
{
    public const int CMD_Randon_Result = -45000;
    public const int CMD_SystemError = -49000;

    private readonly Dictionary<int, List<KeyValuePair<IEventObserver, Func<IEvent, bool>>>> handlers = new Dictionary<int, List<KeyValuePair<IEventObserver, Func<IEvent, bool>>>>();

    public void Subscribe(int id, IEventObserver observer, Func<IEvent, bool> handler)
    {
        if (!handlers.ContainsKey(id))
        {
            handlers[id] = new List<KeyValuePair<IEventObserver, Func<IEvent, bool>>>();
        }
        handlers[id].Add(new KeyValuePair<IEventObserver, Func<IEvent, bool>>(observer, handler));
    }

    /// <summary>
    /// Returns true when a handler marked the event handled. Handlers of destroyed observers are
    /// dropped.
    /// </summary>
    public bool SendEvent(IEvent evt)
    {
        List<KeyValuePair<IEventObserver, Func<IEvent, bool>>> list;
        if (!handlers.TryGetValue(evt.Id, out list))
        {
            return false;
        }
        list.RemoveAll(h => h.Key == null);
        foreach (var h in list.ToArray())
        {
            if (h.Key != null && h.Value(evt))
            {
                return true;
            }
        }
        return false;
    }

    public T InstallPlugin<T>() where T : IGamePlugin
    {
        T plugin = new GameObject(typeof(T).Name).AddComponent<T>();
        plugin.Install();
        plugin.Startup();
        return plugin;
    }
}
