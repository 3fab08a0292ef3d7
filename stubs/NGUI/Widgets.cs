// Stand-in for the NGUI plug-in's widgets UILabel and UISprite: they keep the text, colour and sprite name the
// scripts set; nothing is drawn.
using UnityEngine;

public class UILabel : Component
{
    public string text;
    public Color color = Color.white;
}

public class UISprite : Component
{
    public string spriteName;
}
