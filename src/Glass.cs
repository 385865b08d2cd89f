/*
 * Reacts to two items, each swapping GaiZi2 for GaiZi3 and showing a glass object before a timed
 * ending. Item 20211 shows Glass2, and two seconds later it replaces BottleHaveAntStand with
 * BottleNoAntStand and loses. Item 20213 shows Glass3, and one second later it replaces
 * BottleHaveAntStand with BottleYan and completes the level.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 玻璃
/// </summary>
public class Glass : BaseProp
{


    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        ConstainIdOnce(20211, ShowBadGlass);
        ConstainIdOnce(20213, ShowGoodGlass);
    }


    void ShowBadGlass()
    {
        CloseObj("GaiZi2");
        OpenObj("GaiZi3");
        OpenObj("Glass2");
        StartCoroutine(Delety());
        
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2);
        CloseObj("BottleHaveAntStand");
        OpenObj("BottleNoAntStand");
        Singleton<UIGameManager>.Instance.GameOver("失败之裂痕放大镜&蚁群逃脱");

    }

    public void ShowGoodGlass()
    {
        CloseObj("GaiZi2");
        OpenObj("GaiZi3");
        OpenObj("Glass3");
        StartCoroutine(Delety2());
    }

    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(1);
        CloseObj("BottleHaveAntStand");
        OpenObj("BottleYan");
        Singleton<UIGameManager>.Instance.GameCompelete("成功之烧蚂蚁冒烟");
    }
}
