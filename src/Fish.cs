/*
 * Runs the fishing scenes, where most outcomes hinge on the fish's distance to the Qiu2 object
 * that Hole moves it toward. Grabbing the fish through Action loses when it is more than 0.5 units
 * from Qiu2, while item 20238 wins only within 0.2 units. Items 20220 and 20230 always end with
 * the fish swimming away and a loss. ActionS22 is a separate variant in which grabbing only hides
 * the fish briefly behind a splash and restores it, without ending the game.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 鱼
/// </summary>
public class Fish : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        // At 0.5 units or closer nothing happens, so the grab neither wins nor loses; for example,
        // a fish 0.3 away from Qiu2 ignores the click.
        if(Mathf.Abs(Vector3.Distance(GetObj("Qiu2").transform.position,GetObj("Fish").transform.position))>0.5f)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangZhua");
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayEffect(SoundType.ShuiHua);
            }
            OpenObj("WaterFlower");
            StartCoroutine(Delety());       
        }
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.3f);
        CloseObj("WaterFlower");
        GetObj("Fish").GetComponent<Image>().enabled = false;
        OpenObj("FishTurn");

        GetObj("FishTurn").transform.DOMove(GetObj("FishTurnEnd").transform.position, 2).OnComplete(() =>
         {
             Singleton<UIGameManager>.Instance.GameOver("在河中抓鱼失败&鱼溜走");
         });
    }


    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(20220, ShowLittleStone);
        ConstainIdOnce(20238, ShowBuWang);
        ConstainIdOnce(20230, ShowQiuYin);
    }

    void ShowLittleStone()
    {
        OpenObj("Stone3");
        // The coroutine is started by name, so renaming Delety2 without updating this string stops
        // it from running.
        StartCoroutine("Delety2");
    }

    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(0.2f);
        CloseObj("Stone3");
        GetObj("Fish").GetComponent<Image>().enabled = false;
        OpenObj("FishTurn");

        GetObj("FishTurn").transform.DOMove(GetObj("FishTurnEnd").transform.position, 2).OnComplete(() =>
         {
             Singleton<UIGameManager>.Instance.GameOver("鱼溜走&砸石头&水花");
         });
    }

    public void ShowBuWang()
    {
        // The game stops before the distance check and both branches end the round, so between 0.2
        // and 0.5 units this item loses even though Action would not.
        Singleton<UIGameManager>.Instance.isGameStart = false;

        if (Mathf.Abs(Vector3.Distance(GetObj("Fish").transform.position, GetObj("Qiu2").transform.position)) <= 0.2)
        {
            GetObj("Fish").GetComponent<Image>().enabled = false;
            OpenObj("Net3"); 
            OpenObj("FishZhua");
            Singleton<UIGameManager>.Instance.GameCompelete("抓鱼成功");
        }
        else
        {
            OpenObj("Net2");

            GetObj("Net2").transform.DOMove(GetObj("Net2End").transform.position, 0.5f).OnComplete(() =>
             {
                 CloseObj("Net2");
                 // The splash is placed where Net2 stopped, at Net2End.
                 GetObj("WaterFlower").transform.position = GetObj("Net2").transform.position;
                 OpenObj("WaterFlower");
                 if (SoundManager.Instance != null)
                 {
                     SoundManager.Instance.PlayEffect(SoundType.ShuiHua);
                 }

                 // The 0.2-second scale tween makes the splash show before the fish escape starts.
                 GetObj("WaterFlower").transform.DOScale(1, 0.2f).OnComplete(() =>
                 {
                     CloseObj("WaterFlower");
                     GetObj("Fish").GetComponent<Image>().enabled = false;
                     OpenObj("FishTurn");

                     GetObj("FishTurn").transform.DOMove(GetObj("FishTurnEnd").transform.position, 2).OnComplete(() =>
                         {
                             Singleton<UIGameManager>.Instance.GameOver("鱼溜走&捕网&水花");
                         });
                 });
             });
        }
    }


    public void ActionS22()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // Unlike Action, this neither stops nor ends the game: the fish is hidden for 0.2 seconds,
        // reappears behind a 0.2-second splash, and play continues.
        GetObj("Fish").GetComponent<Image>().enabled = false;
        OpenObj("FishZhua");
        StartCoroutine(DeletyS22());
    }

    IEnumerator DeletyS22()
    {
        yield return new WaitForSeconds(0.2f);
        CloseObj("FishZhua");
        OpenObj("WaterFlower");
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.ShuiHua);
        }
        GetObj("Fish").GetComponent<Image>().enabled = true;

        yield return new WaitForSeconds(0.2f);
        CloseObj("WaterFlower");
    }

    public void ShowQiuYin()
    {
        GetObj("Fish").GetComponent<Image>().enabled = false;
        OpenObj("Fishhan");
        GetObj("Fishhan").transform.DOMove(GetObj("FishTurnEnd").transform.position, 2).OnComplete(() =>
         {
             Singleton<UIGameManager>.Instance.GameOver("鱼溜走&含着蚯蚓");
         });
    }
}
