/// <summary>
/// One entry of a drop group: an equipment or rune ID, how many, and the chance per mille.
/// </summary>
public class DropItem
{
    public int ItemID;
    public int Amount;
    public int DropProb;
}
