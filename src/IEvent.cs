/// <summary>
/// An event sent through GameEngine: the id handlers subscribe to, and optional arguments.
/// </summary>
public class IEvent
{
    public int Id { get; private set; }
    public object Args { get; private set; }

    public IEvent(int id, object args = null)
    {
        Id = id;
        Args = args;
    }
}
