/*
 * Asset pairing a level number with an integer sprite field.
 */
using UnityEngine;
[System.Serializable]
public class LevelIcon  : ScriptableObject
{
    public int level;
    public int sprite;
}
