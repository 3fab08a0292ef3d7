/// <summary>
/// Whether a stage is loading; the stage load sets and clears it.
/// </summary>
public static class LoadingManager
{
    public static bool IsLoading;
}
