using UnityEngine;
using jalvotia;

/// <summary>
/// Subscribes to nothing; attaching it has no effect on play.
/// </summary>
public class SocialObserver : IEventObserver
{
    // Use this for initialization
    void Start()
    {
    }
}
