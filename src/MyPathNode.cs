/// <summary>
/// One map tile for path finding (X, Y are tile indices), or one step of a path (X, Y are world units).
/// </summary>
public class MyPathNode
{
    public int X;
    public int Y;
    public bool IsWall;
}
