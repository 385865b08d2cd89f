/*
 * Resolves the snake scene in two ways. A direct click (ActionS12) gives game over if XiaoGang is
 * active, or completion if XiaoGangA is. Using item 20229 while XiaoGang is active takes the item,
 * locks input and plays a two-step coroutine that swaps the grass and pose images before game
 * over.
 */
using System.Collections;
using UnityEngine;

public class Snake : BaseProp
{
    public void ActionS12()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("XiaoGang").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("GrassWei");
            OpenObj("GrassSnake");
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangXia");
            Singleton<UIGameManager>.Instance.GameOver("蛇探头");
        }
        else if (GetObj("XiaoGangA").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            CloseObj("GrassWei");
            OpenObj("Grass");
            OpenObj("XiaoGangAZhua");
            Singleton<UIGameManager>.Instance.GameCompelete("阿童木抓蛇");

        }

    }
    public override void PlayAction()
    {
        base.PlayAction();
        // Only the XiaoGang pose qualifies; with any other pose, TakeAway is not called and
        // nothing changes.
        if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20229)
        {
            if (GetObj("XiaoGang").activeSelf)
            {
                TakeAway();
                Singleton<UIGameManager>.Instance.isGameStart = false;
                ShowGun();
            }

        }
    }
    private void ShowGun()
    {
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangTake");
        StartCoroutine(Delety());
    }
    /// <summary>
    /// At 0.5 s, GrassWei becomes Grass and XiaoGangTake becomes XiaoGangTakeXia. At 1 s, the pose
    /// becomes XiaoGangXia, Grass becomes GrassSnake and game over is reported.
    /// </summary>
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("GrassWei");
        OpenObj("Grass");
        CloseObj("XiaoGangTake");
        OpenObj("XiaoGangTakeXia");
        yield return new WaitForSeconds(0.5f);
        CloseObj("XiaoGangTakeXia");
        OpenObj("XiaoGangXia");
        CloseObj("Grass");
        OpenObj("GrassSnake");
        Singleton<UIGameManager>.Instance.GameOver("蛇缠绕木棍");
    }
}
