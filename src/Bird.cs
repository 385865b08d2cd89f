/*
 * Drives the bird scenes through item callbacks. PlayAction reacts to item 20220 with a stone shot
 * whose outcome depends on the active player pose: XiaoGangTake hits the bird and completes the
 * level, while plain XiaoGang makes it fly off and loses. EnterActionS12 installs PlayActionS12 as
 * the UI manager's enterAction, which reacts to three items: 20229 pokes the nest, 20220 throws a
 * stone, and 20230 swaps DownBird for TopBird. Every nest or stone outcome there ends the game,
 * and which loss it is depends on whether DownBird is still showing.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小鸟
/// </summary>
public class Bird : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        ConstainIdOnce(20220, ShowShi2);
    }

    public void ShowShi2()
    {

        // If neither pose is active, nothing happens.
        if (GetObj("XiaoGangTake").activeSelf)
        {
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangDan");
            OpenObj("Stone");
            
            GetObj("Stone").transform.DOMove(GetObj("StoneEnd").transform.position, 1).OnComplete(() =>
           {
               CloseObj("Stone");
               // Disabling only the Image hides the standing bird without deactivating BirdStand.
               GetObj("BirdStand").GetComponent<Image>().enabled = false;
               OpenObj("BirdBeDa");
               Singleton<UIGameManager>.Instance.GameCompelete("成功之弹弓打鸟");
           });
        }
        else if(GetObj("XiaoGang").activeSelf)
        {
            OpenObj("Stone");

            GetObj("Stone").transform.DOMove(GetObj("StoneEnd").transform.position, 1).OnComplete(() =>
            {
                CloseObj("Stone");
                GetObj("BirdStand").GetComponent<Image>().enabled = false;
                OpenObj("BirdFly");
                GetObj("BirdFly").transform.DOMove(GetObj("BirdFlyEnd").transform.position, 1).OnComplete(() =>
                {
                    CloseObj("BirdFly");
                    Singleton<UIGameManager>.Instance.GameOver("失败之砸石头鸟儿飞");
                });
            });
        }
    }

    public void EnterActionS12()
    {
        // The handler is replaced, not added to, so only PlayActionS12 remains attached after this
        // call.
        Singleton<UIGameManager>.Instance.enterAction = null;
        Singleton<UIGameManager>.Instance.enterAction = PlayActionS12;
        
    }

    public void PlayActionS12()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        ConstainIdOnce(20229, ShowGun);
        ConstainIdOnce(20220, ShowShi);
        // Item 20230 only swaps DownBird for TopBird, which turns later 20229 or 20220 uses into
        // the nest-falling losses instead of the bird-flying ones.
        ConstainIdOnce(20230, () =>
        {
            CloseObj("DownBird");
            OpenObj("TopBird");
        });
    }

    public void ShowGun()
    {
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangTou");
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        // The half-second wait shows the XiaoGangTou pose before DownBird decides the outcome.
        yield return new WaitForSeconds(0.5f);

        if (GetObj("DownBird").activeSelf)
        {
            CloseObj("DownBird");
            OpenObj("BirdFly");
            CloseObj("XiaoGangTou");
            OpenObj("XiaoGangXia");
            Singleton<UIGameManager>.Instance.GameOver("长树枝之掏鸟窝");
        }
        else
        {
            CloseObj("BirdHome");
            OpenObj("BirdHomeDown");
            Singleton<UIGameManager>.Instance.GameOver("长树枝之鸟窝覆地");
        }
        
    }

    public void ShowShi()
    {
        if (GetObj("DownBird").activeSelf)
        {
            Singleton<UIGameManager>.Instance.HidePlayer();

            CloseObj("DownBird");
            OpenObj("BirdFly");
            CloseObj("XiaoGangTou");
            OpenObj("XiaoGangXia");
            Singleton<UIGameManager>.Instance.GameOver();
        }
        else
        {
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangReng");
            OpenObj("Stone1");
           
            GetObj("Stone1").transform.DOMove(GetObj("Stone1End").transform.position, 1).OnComplete(() =>
             {
                 CloseObj("Stone1");
                 CloseObj("BirdHome");
                 OpenObj("BirdHomeDown");
                 Singleton<UIGameManager>.Instance.GameOver();
             });
        }
    }
}
