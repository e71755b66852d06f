/*
 * Immutable record pairing a text string with an integer ID and a 2D size.
 */
using UnityEngine;

public class TextData
{
    public TextData(int id, string text, Vector2 size)
    {
        Text = text;
        ID = id;
        Size = size;
    }

    public int ID { get; private set; }
    public string Text { get; private set; }
    public Vector2 Size { get; private set; }
}
