/*
 * Item 20210 acts by which bottle object is active. With BottleNo2, it ends in game over after 3
 * s. With BottleHaveTang, it becomes BottleHaveAnt after 2 s and the round goes on. With neither
 * active, the callback does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TangAndBottle : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        ConstainIdOnce(20210, ShowTang);

    }

    private void ShowTang()
    {
        if (GetObj("BottleNo2").activeSelf)
        {
            
            OpenObj("Tang2");
            StartCoroutine(Delety());
        }
        else if (GetObj("BottleHaveTang").activeSelf)
        {
            OpenObj("Tang3");
            StartCoroutine(Delety2());
        }
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2f);
        CloseObj("AntHoleNo");
        OpenObj("AntHoleHave");
        CloseObj("Tang2");
        // Tang2Have is moved to Tang2's position before it opens, so it appears where Tang2 was;
        // Tang2 is closed, but its transform is still read.
        GetObj("Tang2Have").transform.position = GetObj("Tang2").transform.position;
        OpenObj("Tang2Have");
        yield return new WaitForSeconds(1f);
        CloseObj("AntHoleHave");
        OpenObj("AntHoleNo");
        CloseObj("Tang2Have");
        Singleton<UIGameManager>.Instance.GameOver("失败之蚂蚁搬走糖");
    }

    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(2f);
        CloseObj("AntHoleNo");
        OpenObj("AntHoleHave");
        CloseObj("BottleHaveTang");
        OpenObj("BottleHaveAnt");
    }
}
