using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Item tip pop-up: shows an item picture and runs one registered callback when clicked away.
/// </summary>
public class TipPanel : MonoBehaviour, IPointerClickHandler
{
    public Image itemImage;
    public Sprite[] spritesArray;
    public void OnPointerClick(PointerEventData eventData)
    {
        // The callback runs at most once; it is cleared and the panel hidden before it runs, so a
        // later click cannot repeat it and a tip that it opens keeps its own callback.
        System.Action backCall = mBackCall;
        mBackCall = null;
        gameObject.SetActive(false);
        if (backCall != null)
        {
            backCall();
        }
    }

    private System.Action mBackCall;

    private void Start()
    {
        // Starts hidden; OpenTipPanel activates it when a tip is needed.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 添加方法后调用
    /// </summary>
    /// <param name="action"></param>
    public void RegistAction(System.Action action)
    {
        // Replaces any earlier callback; passing null means closing runs nothing.
        mBackCall = action;
    }

    /// <summary>
    /// 改变图像
    /// </summary>
    /// <param name="itemSprite"></param>
    public void ChangeItemImage(Sprite itemSprite)
    {
        // A sprite whose name is another's name plus the suffix "大" shows that other sprite, e.g.
        // "key大" shows "key"; otherwise the given sprite is used as is.
        foreach (Sprite sprite in spritesArray)
        {
            if (itemSprite.name == sprite.name + "大")
            {
                itemImage.sprite = sprite;
                return;
            }
        }
        itemImage.sprite = itemSprite;
        return;

    }
}
