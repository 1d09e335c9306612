/*
 * Loads every Sprite under a Resources path once and returns them by name; a later sprite with the
 * same name replaces an earlier one.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アトラスのスプライトを名前で取り出す。
/// </summary>
public class AtlasSprite
{
    private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    public AtlasSprite(string path)
    {
        foreach (Sprite sprite in Resources.LoadAll<Sprite>(path))
        {
            sprites[sprite.name] = sprite;
        }
    }

    public Sprite GetSprite(string name)
    {
        // An unknown name throws KeyNotFoundException.
        return sprites[name];
    }
}
