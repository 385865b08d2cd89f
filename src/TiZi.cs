/*
 * Holds two ladder-climb handlers, and both lock input and hide the player before opening a
 * climbing pose. Action plays a 1 s climb to XiaoGangPaEnd, and DownBird then decides between game
 * over and completion. ActionS14 branches on whether XiaoGang or XiaoGangTake is active, and then
 * on MaoMao. With MaoMao active, DeletyS14 ends the round after 0.5 s; otherwise a chain of tweens
 * plays out to its own ending.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class TiZi : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangPa");
        GetObj("XiaoGangPa").transform.DOMove(GetObj("XiaoGangPaEnd").transform.position, 1f).OnComplete(() => {
            // DownBird is read when the climb finishes, not at the click, so its state at the end
            // of the 1 s tween decides the outcome.
            if (GetObj("DownBird").activeSelf)
            {
                Singleton<UIGameManager>.Instance.HidePlayer();
                CloseObj("DownBird");
                OpenObj("BirdFly");
                OpenObj("XiaoGangXia");
                Singleton<UIGameManager>.Instance.GameOver("爬梯子之超凶鸟");
            }
            else
            {
                Singleton<UIGameManager>.Instance.GameCompelete("成功之掏鸟窝");
            }
       
        });
      
       
    }
    public void ActionS14()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // If neither pose is active, the click does nothing and input stays open.
        if (GetObj("XiaoGang").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangPa");
            if (GetObj("MaoMao").activeSelf)
            {
                StartCoroutine(DeletyS14("XiaoGangPa", "XiaoGangXia", "被毛毛虫吓&无丝袜"));
            }
            else
            {
                // DOScale to 1 over 0.5 s acts as a delay. Then XiaoGangPa becomes XiaoGangPing,
                // XiaoHuaiHide becomes XiaoHuaiHan, and Mother moves to MotherEnd in 0.5 s.
                // Finally XiangGangRun2 moves to XiaoGangRunEnd in 2 s and game over is reported,
                // about 3 s after the click.
                GetObj("XiaoGangPa").transform.DOScale(1, 0.5f).OnComplete(()=> {
                    CloseObj("XiaoGangPa");
                    OpenObj("XiaoGangPing");
                    CloseObj("XiaoHuaiHide");
                    OpenObj("XiaoHuaiHan");
                    OpenObj("Mother");
                    GetObj("Mother").transform.DOMove(GetObj("MotherEnd").transform.position,0.5f).OnComplete(()=> {
                        CloseObj("XiaoGangPing");
                        OpenObj("XiangGangRun2");
                        GetObj("XiangGangRun2").transform.DOMove(GetObj("XiaoGangRunEnd").transform.position, 2).OnComplete(()=> {
                            Singleton<UIGameManager>.Instance.GameOver("无丝袜&小坏大喊&被妈妈追");
                        });
                    });
                });


            }
        }
        else if (GetObj("XiaoGangTake").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangTakePa");
            if (GetObj("MaoMao").activeSelf)
            {
                StartCoroutine(DeletyS14("XiaoGangTakePa", "XiaoGangTakeXia", "被毛毛虫吓&头套丝袜"));
            }
            else
            {
                // Uses the same 0.5 s delay, but here XiaoHuaiRun moves to XiaoHuaiRunEnd in 2 s
                // and the round completes instead of ending.
                GetObj("XiaoGangTakePa").transform.DOScale(1, 0.5f).OnComplete(()=> {
                    CloseObj("XiaoGangTakePa");
                    OpenObj("XiaoGangTakePing");
                    CloseObj("XiaoHuaiHide");
                    OpenObj("XiaoHuaiRun");
                    GetObj("XiaoHuaiRun").transform.DOMove(GetObj("XiaoHuaiRunEnd").transform.position, 2).OnComplete(()=> {
                        Singleton<UIGameManager>.Instance.GameCompelete("头套丝袜成功偷苹果&小坏被吓跑");
                    });
                });
                
            }
        }

    }
    /// <summary>
    /// After 0.5 s the caterpillar image becomes visible, the climb pose is swapped for the fall
    /// pose, and the achievement is reported.
    /// </summary>
    private IEnumerator DeletyS14(string climbPose, string fallPose, string achievementName)
    {
        yield return new WaitForSeconds(0.5f);
        GetObj("MaoMao").GetComponent<UnityEngine.UI.Image>().enabled = true;
        CloseObj(climbPose);
        OpenObj(fallPose);
        Singleton<UIGameManager>.Instance.GameOver(achievementName);
    }
}
