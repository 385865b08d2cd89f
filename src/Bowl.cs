/*
 * Handles the dog bowl. PlayAction fills it when item 20201 is used, ending the game at once if
 * Mother is visible. Action then eats from the bowl. If DogLeftEat is showing, the game stops, and
 * half a second later the dog barks and a loss is reported. Otherwise the level is completed, with
 * the achievement chosen by currentLevel 1 or 2.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 碗
/// </summary>
public class Bowl : BaseProp
{
    public void Action()
    {
        if(!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if(GetObj("DogLeftEat").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoGang");
            OpenObj("XiaoGangDog");
            StartCoroutine(Delety());
        }
        else
        {
            CloseObj("XiaoGang");
            OpenObj("XiaoGangDog");
            // Only levels 1 and 2 report a result; on any other level the player pose changes and
            // the game does not end.
            if (Singleton<UIGameManager>.Instance.currentLevel == 1)
            {
                Singleton<UIGameManager>.Instance.GameCompelete("成功吃狗粮&家背景门关着");
                // PlayerPrefs returns 0 for a missing key, so the two-level bonus is granted once
                // per saved profile: a maximum level of 1 becomes 3, and the flag then blocks
                // repeats.
                if (PlayerPrefs.GetInt("First") == 0)
                {
                    Singleton<GameManager>.Instance.currenMaxLevel += 2;
                    PlayerPrefs.SetInt("First", 1);
                }
            }
            else if (Singleton<UIGameManager>.Instance.currentLevel == 2)
            {
                Singleton<UIGameManager>.Instance.GameCompelete("成功吃狗粮&家背景门开着&妈妈流泪");
            }
        }
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("XiaoGangDog");
        OpenObj("XiaoGangXia");

        CloseObj("DogLeftEat");
        OpenObj("DogNu");
        if(SoundManager.Instance!=null)
        {
            SoundManager.Instance.PlayEffect(SoundType.XiaoHei);
        }

        if(Singleton<UIGameManager>.Instance.currentLevel==1)
        {
            Singleton<UIGameManager>.Instance.GameOver("小黑大叫&家背景门关着");
        }
        else if(Singleton<UIGameManager>.Instance.currentLevel == 2)
        {
            Singleton<UIGameManager>.Instance.GameOver("小黑大叫&家背景门开着");
        }
    }

    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        if(Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id==20201)
        {
            TakeAway();

            Singleton<UIGameManager>.Instance.CloseImage(GetObj("Bowl").GetComponent<CanvasGroup>());
            OpenObj("BowlHave");

            if (GetObj("Mother").activeSelf)
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                CloseObj("Mother");
                OpenObj("MotherNu");
                Singleton<UIGameManager>.Instance.GameOver();
            }
        }
    }
}
