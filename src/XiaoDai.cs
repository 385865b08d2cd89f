/*
 * PlayAction runs only while the game is started. On level 8 with item 20215 selected, it swaps
 * XiaoDai for XiaoDaiTake. Item 20210 plays a walk-and-hold animation that ends by making
 * XiaoDaiHold tappable. Item 20250 plays a pig ride that completes the level. Action drowns this
 * character on the ice.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小呆
/// </summary>
public class XiaoDai : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        // Both conditions are needed: the selected grid's item id must be 20215 and the current
        // level must be 8. The swap is done directly, and the two id checks below still run
        // afterwards.
        if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20215 && Singleton<UIGameManager>.Instance.currentLevel == 8)
        {
            CloseObj("XiaoDai");
            OpenObj("XiaoDaiTake");
        }

        ConstainIdOnce(20210, ShowTi);

        ConstainIdOnce(20250, ShowFengHuoLun);
    }

    public void ShowTi()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoDaiWalk");
        // Two chained 2 s moves run here. The walking figure reaches XiaoDaiHold's position, then
        // XiaoDaiHold moves to this prop's position. Only after about 4 s is its raycast reopened
        // so it can be tapped.
        GetObj("XiaoDaiWalk").transform.DOMove(GetObj("XiaoDaiHold").transform.position, 2).OnComplete(() =>
        {
            CloseObj("XiaoDaiWalk");
            OpenObj("XiaoDaiHold");
            GetObj("XiaoDaiHold").transform.DOMove(transform.position, 2).OnComplete(() => {
                Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("XiaoDaiHold"));
            });
        });
    }

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.isGameStart = false;
        // The prop snaps to XiaoGang2 before sliding 0.5 s to Lie, then swaps to the drowned
        // figure and ends the game.
        transform.position = GetObj("XiaoGang2").transform.position;
        transform.DOMove(GetObj("Lie").transform.position, .5f).OnComplete(() =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoDaiYan");
            Singleton<UIGameManager>.Instance.GameOver("冰面小呆被淹");
        });
    }

    /// <summary>
    /// 冰面捆绑器
    /// </summary>
    void ShowFengHuoLun()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoDaiQi");
        GetObj("XiaoDaiQi").transform.DOMove(GetObj("XiaoDaiQiEnd").transform.position, .5f).OnComplete(() =>
        {
            CloseObj("XiaoDaiQi");
            OpenObj("Pig");
            OpenObj("XiaoDaiDown");
            // This 2 s drop has no completion callback. The level ends through the Pig move (1 s)
            // followed by the FuChen move (1 s), which finishes at about the same time as the
            // drop.
            GetObj("XiaoDaiDown").transform.DOMoveY(GetObj("XiaoDaEnd").transform.position.y, 2);
            GetObj("Pig").transform.DOMove(GetObj("FuChen").transform.position, 1).OnComplete(() =>
            {
                CloseObj("Pig");
                OpenObj("FuChen");
                GetObj("FuChen").transform.DOMove(GetObj("XiaoDaEnd").transform.position, 1).OnComplete(() =>
                {
                    // Once FuChen arrives, both it and the falling figure are hidden and XiaoDaLa
                    // takes their place.
                    CloseObj("FuChen");
                    CloseObj("XiaoDaiDown");
                    OpenObj("XiaoDaLa");
                    Singleton<UIGameManager>.Instance.GameCompelete("上有猪&小呆被拂尘缠绕");
                });
            });
        });
    }
}
