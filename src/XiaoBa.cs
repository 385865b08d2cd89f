/*
 * Action fires a marble along x at XiaoGang in two tweens (2 s, then 1 s). When the first tween
 * ends, it swaps XiaoGang for XiaoGang2 and either hands the scene to the dog (meat present) or
 * shows Tan. After the second tween, Tan's state picks fail or success. ActionS21 drowns this
 * character, and item 20250 in PlayAction plays the bear-riding sequence.
 */
using DG;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小霸
/// </summary>
public class XiaoBa : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // The flag is cleared up front, so taps during the 3 s marble flight cannot start it
        // again.
        Singleton<UIGameManager>.Instance.isGameStart = false;

        // Only x is tweened, so the marble keeps its own height.
        GetObj("XiaoBaDanZhu").transform.DOMoveX(GetObj("XiaoGangDanZhuEnd").transform.position.x, 2).OnComplete(() =>
        {
            print(54);
            CloseObj("XiaoGang");
            OpenObj("XiaoGang2");

            //小刚对弹做出反应
            GetObj("XiaoBaDanZhu").transform.DOMoveX(
                GetObj("XiaoGangDanZhuEnd2").transform.position.x,
                1).OnComplete(() =>{
                // Checked 3 s after the drop. By then the Meat branch below has already run, so
                // Tan is active only when there was no meat.
                if (GetObj("Tan").activeSelf)
                    Singleton<UIGameManager>.Instance.GameOver("失败之被暴打");
                else
                    Singleton<UIGameManager>.Instance.GameCompelete("成功之两颗弹珠");
                });

            //生肉方法
            if (GetObj("Meat").activeSelf)//拿捏到了生肉
            {
                // With meat present, this prop's CanvasGroup is handed to CloseImage and DogWen is
                // swapped for DogFind. Tan is left untouched.
                Singleton<UIGameManager>.Instance.CloseImage(GetComponent<CanvasGroup>());
                OpenObj("XiaoBaTurn");
                CloseObj("DogWen");
                OpenObj("DogFind");
            }
            else//弹弓让他跳
            {
                OpenObj("Tan");
            }
        });
    }

    /// <summary>
    /// 掉水中
    /// </summary>
    public void ActionS21()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.isGameStart = false;

        // The prop snaps to XiaoGang2's position before the 0.5 s slide to Lie, so the fall starts
        // from that spot whatever this prop's current position.
        transform.position = GetObj("XiaoGang2").transform.position;
        transform.DOMove(GetObj("Lie").transform.position, .5f).OnComplete(() =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoBaYan");
            Singleton<UIGameManager>.Instance.GameOver("冰面小霸被淹");
        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        // Here id 20250 is matched through ConstainIdOver rather than ConstainIdOnce.
        ConstainIdOver(20250, ShowFengHuoLun);
    }

    /// <summary>
    /// 冰面捆绑器
    /// </summary>
    void ShowFengHuoLun()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoBaNoQi");
        GetObj("XiaoBaNoQi").transform.DOMove(GetObj("XiaoBaNoQiEnd").transform.position, .5f).OnComplete(() =>
        {
            CloseObj("XiaoBaNoQi");
            OpenObj("Beer");
            OpenObj("XiaoBaDown");
            // The 2 s drop and Beer's 1 s move to FuChen start together. GameOver fires when the
            // drop ends.
            GetObj("XiaoBaDown").transform.DOMoveY(GetObj("XiaoBaDownEnd").transform.position.y, 2).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.GameOver("小霸骑熊");
            });
            GetObj("Beer").transform.DOMove(GetObj("FuChen").transform.position, 1).OnComplete(() =>
            {
                CloseObj("Beer");
            });
        });
    }
}
