using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// One slot of the item bar. Pressing a filled slot starts dragging its item (UIGameManager
/// moves the icon with the pointer); releasing runs the action of the object entered, once.
/// </summary>
public class ItemGrid : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Image icon;
    private Prop prop;
    private Vector3 iconPosition;

    public Prop GetItem()
    {
        return prop;
    }

    public GameObject GetIcon()
    {
        return icon.gameObject;
    }

    public void PutIn(Prop item)
    {
        prop = item;
        icon.sprite = item.sprite;
        icon.gameObject.SetActive(true);
    }

    /// <summary>
    /// Empties the slot; the bar hides once it holds nothing.
    /// </summary>
    public void TakeAway()
    {
        prop = null;
        icon.gameObject.SetActive(false);
        Singleton<UIGameManager>.Instance.HideItemPack();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (prop == null)
        {
            return;
        }
        iconPosition = icon.transform.localPosition;
        Singleton<UIGameManager>.Instance.currentItemGrid = this;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (Singleton<UIGameManager>.Instance.currentItemGrid != this)
        {
            return;
        }
        System.Action action = Singleton<UIGameManager>.Instance.enterAction;
        Singleton<UIGameManager>.Instance.enterAction = null;
        if (action != null)
        {
            action();
        }
        icon.transform.localPosition = iconPosition;
        Singleton<UIGameManager>.Instance.currentItemGrid = null;
    }
}
