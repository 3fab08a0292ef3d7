/// <summary>
/// Index, name and type tables for the Input context's single component, Input at index 0.
/// </summary>
public static class InputComponentsLookup {

    public const int Input = 0;

    public const int TotalComponents = 1;

    public static readonly string[] componentNames = {
        "Input"
    };

    public static readonly System.Type[] componentTypes = {
        typeof(InputComponent)
    };
}
