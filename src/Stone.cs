/*
 * Clicking the stone locks input, opens Water and tweens the stone to StoneBigEnd over 0.5 s. Xie
 * then moves to XieEnd over 1.5 s and game over is reported. Held items go through PlayAction:
 * 20247 is handed to ConstainIdOnce with the completion sequence, and 20244 to ConstainIdOver with
 * a Luo2 and Xie3 sequence that ends in game over.
 */
using DG.Tweening;
using UnityEngine;

public class Stone : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("Water");
        // 螃蟹走
        transform.DOMove(GetObj("StoneBigEnd").transform.position, 0.5f).OnComplete(() => {
            GetObj("Xie").transform.DOMove(GetObj("XieEnd").transform.position, 1.5f).OnComplete(() => {
                Singleton<UIGameManager>.Instance.GameOver("螃蟹趁着水浑浊逃走");

            });
        });
    }

    public override void PlayAction()
    {
        base.PlayAction();
        // 成功
        ConstainIdOnce(20247, ShowXieCompelte);
        ConstainIdOver(20244, ShowXieGameOver);

    }
    private void ShowXieCompelte()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangTakeKe");
        // DOScale to 1 over 2 s serves as a timer; if the object is already at scale 1, it only
        // delays the callback.
        GetObj("XiaoGangTakeKe").transform.DOScale(1, 2).OnComplete(() => {
            CloseObj("Xie");
            OpenObj("Xie2");
            Singleton<UIGameManager>.Instance.GameCompelete("成功钓到螃蟹");
        });
    }
    private void ShowXieGameOver()
    {
        OpenObj("Luo2");
        GetObj("Luo2").transform.DOScale(1, 2).OnComplete(() => {
            CloseObj("Luo2");
            OpenObj("Xie3");
            GetObj("Xie3").transform.DOMove(GetObj("XieEnd").transform.position, 1.5f).OnComplete(() => {
                Singleton<UIGameManager>.Instance.GameOver("螃蟹夹着海螺溜走");

            });
        });
    }
}
