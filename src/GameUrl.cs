/*
 * Serializable entry pairing a name and a URL with a display sprite.
 */
using UnityEngine;
[System.Serializable]
public class GameUrl
{
    public string name;
    public string url;
    public Sprite sprite;
}
