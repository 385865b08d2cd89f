using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which items of the item list have been collected ("Item" + id = 1 in PlayerPrefs).
/// </summary>
public class ItemManager : Singleton<ItemManager>
{
    public ItemDataAll itemDataAll;
    private List<int> items = new List<int>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        Init();
    }

    public void Init()
    {
        UpdateDta();
    }

    /// <summary>
    /// Re-reads the collected items.
    /// </summary>
    public void UpdateDta()
    {
        items.Clear();
        foreach (ItemGrounp itemGrounp in itemDataAll.itemDataAll)
        {
            foreach (ItemData itemData in itemGrounp.itemGrounp)
            {
                if (PlayerPrefs.GetInt("Item" + itemData.id) == 1)
                {
                    items.Add(itemData.id);
                }
            }
        }
    }

    public bool ContainsItem(int id)
    {
        return items.Contains(id);
    }
}
