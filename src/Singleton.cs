/// <summary>
/// One shared instance of T, created when the class is first used.
/// </summary>
public class Singleton<T> where T : new()
{
    public static readonly T Instance = new T();
}
