/*
 * Inspector-editable asset holding a list of sprites.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class LevelIconGrounp: ScriptableObject
{
    [SerializeField]
    public List<Sprite> levelIconGrounp;
}
