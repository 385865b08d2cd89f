/*
 * Inspector-editable asset holding a list of GameUrl entries.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameUrlGrounp : ScriptableObject
{
    [SerializeField]
    public List<GameUrl> games;
}
