/// <summary>
/// Last error of the title screen.
/// </summary>
public static class LobbyDebug
{
    public static string debugText;
}
