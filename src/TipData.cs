/*
 * One tip record: an id, the level it belongs to, and its tip lines in order, which
 * GameManager.GetTip reads by index.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class TipData
{
    public int id;
    public int Level;
    public List<string> tipContent;

}
