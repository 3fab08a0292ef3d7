using System.Linq;
using Xunit;

public class JobTests
{
    [Fact]
    public void InGameStartPlacesThePartyAndTheFirstWave()
    {
        Harness.Fresh();
        Harness.InGame();
        Harness.Frames(1);
        Assert.Equal(3, Harness.Units(CharacterType.Player).Count);
        Assert.NotEmpty(Harness.Units(CharacterType.Monster));
    }
}
