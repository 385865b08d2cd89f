/*
 * Using item 20204 on the nest checks the active player pose in a fixed order. The three failing
 * poses go through TouFail, which stops the game and swaps in the poking pose. Half a second later
 * it hides this object's image, shows MaFengRun and loses. The XiaoGangFang pose instead moves
 * MaFeng down to MaFengEnd after a one-second delay and completes the level.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 马蜂
/// </summary>
public class MaFeng : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        ConstainIdOnce(20204, Tou);
    }
    void Tou()
    {
        // If none of the listed poses is active, nothing happens.
        if(GetObj("XiaoGang").activeSelf)
        {
            TouFail("XiaoGang", "XiangGangTou","");
        }
        else if(GetObj("XiaoGangDai").activeSelf)
        {
            TouFail("XiaoGangDai", "XiangGangDaiTou","头套塑料袋捅马蜂窝");
        }
        else if(GetObj("XiaoGangMotherCloth").activeSelf)
        {
            TouFail("XiaoGangMotherCloth", "XiangGangMotherClothTou", "头套内衣捅马蜂窝");
        }
        else if(GetObj("XiaoGangFang").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoGangFang");
            OpenObj("XiangGangFangFengTou");
            // SetDelay(1) holds the poking pose for a second before MaFeng moves.
            GetObj("MaFeng").transform.DOMoveY(GetObj("MaFengEnd").transform.position.y, 1).SetDelay(1).OnComplete(() =>
              {
                  Singleton<UIGameManager>.Instance.GameCompelete("穿防蜂服捅马蜂窝");
              });     
        }
    }

    void TouFail(string pose, string pokePose, string achievementName)
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj(pose);
        OpenObj(pokePose);
        StartCoroutine(TouMaFengFail(achievementName));
    }

    IEnumerator TouMaFengFail(string achievementName)
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Image>().enabled = false;
        OpenObj("MaFengRun");
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.MaFeng);
        }
        Singleton<UIGameManager>.Instance.GameOver(achievementName);
    }
}
