/// <summary>
/// The two sides GetCommonCharType returns.
/// </summary>
public static class CommonCharType
{
    public const CharacterType Player = CharacterType.Player;
    public const CharacterType Monster = CharacterType.Monster;
}
