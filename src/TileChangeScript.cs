using UnityEngine;

/// <summary>
/// Sets a tile's sprite by tile number. Art is blank, so the sprite carries only its name.
/// </summary>
public class TileChangeScript : MonoBehaviour
{
    public void OnSpriteChange(int n)
    {
        GetComponent<SpriteRenderer>().sprite = new Sprite { name = "Tile_" + n };
    }
}
