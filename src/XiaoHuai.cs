/*
 * ActionS21 drowns this character: it snaps to XiaoGang2, slides 0.5 s to Lie, shows the drowned
 * figure and ends the game. In PlayAction, after the base call, item 20250 starts a wolf-riding
 * sequence that also ends in GameOver.
 */
using DG;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小坏
/// </summary>
public class XiaoHuai : BaseProp
{
    public void ActionS21()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.isGameStart = false;

        // The snap to XiaoGang2's position comes first, so the slide to Lie starts from that spot
        // rather than from this prop's placement.
        transform.position = GetObj("XiaoGang2").transform.position;
        transform.DOMove(GetObj("Lie").transform.position, .5f).OnComplete(() =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoHuaiYan");
            Singleton<UIGameManager>.Instance.GameOver("冰面小坏被淹");
        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20250, ShowFengHuoLun);
    }

    /// <summary>
    /// 冰面捆绑器
    /// </summary>
    void ShowFengHuoLun()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoHuaiQi");
        GetObj("XiaoHuaiQi").transform.DOMove(GetObj("XiaoHuaiQiEnd").transform.position, .5f).OnComplete(() =>
        {
            CloseObj("XiaoHuaiQi");
            OpenObj("Lang");
            OpenObj("XiaoHuaiDown");
            // The 2 s drop and the Lang's 1 s move start together. GameOver waits for the drop,
            // which finishes last.
            GetObj("XiaoHuaiDown").transform.DOMoveY(GetObj("XiaoHuaiEnd").transform.position.y, 2).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.GameOver("小坏骑狼");
            });
            GetObj("Lang").transform.DOMove(GetObj("LangEnd").transform.position, 1).OnComplete(() =>
            {
                CloseObj("Lang");
            });
        });
    }
}
