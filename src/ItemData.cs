/*
 * One item entry, holding a numeric id, a name and a sprite.
 */
using UnityEngine;
[System.Serializable]
public class ItemData 
{
    public int id;
    public string itemName;
    public Sprite sprite;
}
