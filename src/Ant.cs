/*
 * Runs the ant scene: using the prop with item 20209 hides the player and, half a second later,
 * checks which hole object is active. An empty hole ends the game as a loss. A filled hole sends
 * the ant walking for five seconds, and Action, if called while the game runs, catches it and
 * completes the level.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 蚂蚁类
/// </summary>
public class Ant : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        ConstainIdOnce(20209, Hole);
    }


    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.HidePlayer();
        GetObj("XiaoGangTake").transform.position = transform.position;
        OpenObj("XiaoGangTake");

        CloseObj("Ant");

        Singleton<UIGameManager>.Instance.GameCompelete("成功抓住蚁后");
    }

    void Hole()
    {
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangWater");
        
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        // The wait lets the XiaoGangWater pose show before the hole state decides the outcome.
        yield return new WaitForSeconds(0.5f );

        if (GetObj("AntHoleNo").activeSelf)
        {
            CloseObj("AntHoleNo");
            OpenObj("AntHoleHave");
            CloseObj("XiaoGangWater");
            OpenObj("XiaoGangXia");

            Singleton<UIGameManager>.Instance.GameOver("被蚂蚁群攻击");
        }
        else if (GetObj("AntHoleHave").activeSelf)
        {
            OpenObj("Ant");
            GetObj("Ant").transform.DOMove(GetObj("AntEnd").transform.position, 5).OnComplete(() =>
           {
               // Action closes Ant, so catching it before the five-second tween ends skips this
               // loss.
               if (GetObj("Ant").activeSelf)
               {
                   Singleton<UIGameManager>.Instance.GameOver(null);
               }
           });
        }

    }

}
