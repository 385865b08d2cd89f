/*
 * Asset grouping an array of ItemData entries into one set.
 */
using UnityEngine;
[System.Serializable]
public class ItemGrounp : ScriptableObject
{
    [SerializeField]
    public ItemData[] itemGrounp;
}
