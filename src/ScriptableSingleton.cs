/// <summary>
/// One instance of a plain class, created on first use.
/// </summary>
public class ScriptableSingleton<T> where T : class, new()
{
    private static T instance;

    public static T GetSingleton()
    {
        if (instance == null)
        {
            instance = new T();
        }
        return instance;
    }
}
