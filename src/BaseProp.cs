using UnityEngine;

/// <summary>
/// Base of every level object: the item-use handler and the shortcuts to the level's objects.
/// </summary>
public class BaseProp : MonoBehaviour
{
    /// <summary>
    /// Runs when an item dragged from the item bar is released on this object.
    /// </summary>
    public virtual void PlayAction()
    {
    }

    /// <summary>
    /// The pointer entered this object: releasing a dragged item now runs PlayAction.
    /// </summary>
    public void EnterAction()
    {
        Singleton<UIGameManager>.Instance.enterAction = PlayAction;
    }

    /// <summary>
    /// Once the game has started and the dragged item has this id, the item is used up and the
    /// action runs.
    /// </summary>
    public void ConstainIdOnce(int id, System.Action action)
    {
        if (IsDragged(id))
        {
            TakeAway();
            action();
        }
    }

    /// <summary>
    /// As ConstainIdOnce, and input stops before the action runs.
    /// </summary>
    public void ConstainIdOver(int id, System.Action action)
    {
        if (IsDragged(id))
        {
            TakeAway();
            Singleton<UIGameManager>.Instance.isGameStart = false;
            action();
        }
    }

    private bool IsDragged(int id)
    {
        ItemGrid itemGrid = Singleton<UIGameManager>.Instance.currentItemGrid;
        return Singleton<UIGameManager>.Instance.isGameStart && itemGrid != null && itemGrid.GetItem() != null && itemGrid.GetItem().id == id;
    }

    /// <summary>
    /// Uses up the dragged item.
    /// </summary>
    public void TakeAway()
    {
        Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
    }

    public GameObject GetObj(string name)
    {
        return Singleton<UIGameManager>.Instance.GetObj(name);
    }

    public void OpenObj(string name)
    {
        Singleton<UIGameManager>.Instance.OpenObj(name);
    }

    public void CloseObj(string name)
    {
        Singleton<UIGameManager>.Instance.CloseObj(name);
    }
}
