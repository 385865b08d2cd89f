using UnityEngine;

/// <summary>
/// An item that can go into the item pack: its id and its picture.
/// </summary>
public class Prop : MonoBehaviour
{
    public int id;
    public Sprite sprite;
}
