using UnityEngine;

/// <summary>
/// The item bar: items picked up go into its first free slot.
/// </summary>
public class ItemPack : Singleton<ItemPack>
{
    public ItemGrid[] itemGrids;

    /// <summary>
    /// Puts the item into the first free slot, records it as collected and shows it in the tip
    /// pop-up.
    /// </summary>
    public void PutIn(Prop prop)
    {
        foreach (ItemGrid itemGrid in itemGrids)
        {
            if (itemGrid.GetItem() == null)
            {
                itemGrid.PutIn(prop);
                PlayerPrefs.SetInt("Item" + prop.id, 1);
                Singleton<ItemManager>.Instance.UpdateDta();
                Singleton<UIGameManager>.Instance.OpenTipPanel(prop.sprite);
                return;
            }
        }
    }

    public bool HaveItem()
    {
        foreach (ItemGrid itemGrid in itemGrids)
        {
            if (itemGrid.GetItem() != null)
            {
                return true;
            }
        }
        return false;
    }

    public bool IsContainsItem(int id)
    {
        return GetGrid(id) != null;
    }

    public void RemveItem(int id)
    {
        ItemGrid itemGrid = GetGrid(id);
        if (itemGrid != null)
        {
            itemGrid.TakeAway();
        }
    }

    private ItemGrid GetGrid(int id)
    {
        foreach (ItemGrid itemGrid in itemGrids)
        {
            if (itemGrid.GetItem() != null && itemGrid.GetItem().id == id)
            {
                return itemGrid;
            }
        }
        return null;
    }
}
