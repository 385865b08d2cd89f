/*
 * Inspector-editable asset holding a list of ItemGrounp assets.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class ItemDataAll : ScriptableObject
{
    [SerializeField]
    public List<ItemGrounp> itemDataAll;
}
