/*
 * Lighting the firecracker with item 20215 stops the game, and the result depends on whether
 * XiaoDaiTake is showing. If it is, Mother leaves with that character over two seconds and the
 * level completes. Otherwise Mother is shown as MotherNu and the game is lost.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 鞭炮
/// </summary>
public class Firecracker : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        // Any other item leaves the scene unchanged.
        if(Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id==20215)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("Firecracker");
            OpenObj("FirecrackerFire");
            if(GetObj("XiaoDaiTake").activeSelf)
            {
                CloseObj("Mother");
                CloseObj("XiaoDaiTake");
                OpenObj("MothrtAndDai");

                GetObj("MothrtAndDai").transform.DOMove(GetObj("MothrtAndDaiEnd").transform.position , 2).OnComplete(() =>
                 {
                     Singleton<UIGameManager>.Instance.GameCompelete("点火炮嫁祸给小呆");
                 });
            }
            else
            {
                CloseObj("Mother");
                OpenObj("MotherNu");
                Singleton<UIGameManager>.Instance.GameOver("点火炮被妈妈发现");
            }
        }
    }
}
