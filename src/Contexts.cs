/// <summary>
/// Holds the Game and Input contexts; systems take it in their constructors.
/// </summary>
public class Contexts
{
    public GameContext game { get; }
    public InputContext input { get; }

    public Contexts()
    {
        game = new GameContext();
        input = new InputContext();
    }
}
