using UnityEngine;

/// <summary>
/// A part of the game that GameEngine installs and starts.
/// </summary>
public abstract class IGamePlugin : MonoBehaviour
{
    public abstract void Install();
    public abstract void Uninstall();
    public abstract void Startup();
    public abstract void Shutdown();
}
