/*
 * Drives a multi-stage scene from held items. Item 20204 opens one of Mu1 to Mu3 per use, and
 * 20251 opens Grass4. Item 20213 on Grass4 starts Delety, which keeps the round going only if all
 * three Mu slots are open. Item 20252 then places Wa1 on Grass2FIre, and items 20254, 20256, 20253
 * and 20255 each add one object to it. Whichever of the four comes last triggers Delety2 and
 * completion.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class ShaoKao : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20204, ShowMu);
        ConstainIdOnce(20251, ShowCao);
        // Each id branch returns, so at most one of them runs per call. A matching id whose
        // required object is inactive is ignored, and TakeAway is not called.
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem() != null)
        {
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20252)
            {
                // Grass2FIre is opened only by Delety, so Wa1 cannot be placed before that step.
                if (GetObj("Grass2FIre").activeSelf)
                {
                    TakeAway();
                    OpenObj("Wa1");
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20254)
            {
                if (GetObj("Wa1").activeSelf)
                {
                    TakeAway();
                    OpenObj("TuDou2");
                    ShowCai();
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20256)
            {
                if (GetObj("Wa1").activeSelf)
                {
                    TakeAway();
                    OpenObj("Cong2");
                    ShowCai();
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20253)
            {
                if (GetObj("Wa1").activeSelf)
                {
                    TakeAway();
                    OpenObj("LaJiao2");
                    ShowCai();
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20255)
            {
                if (GetObj("Wa1").activeSelf)
                {
                    TakeAway();
                    OpenObj("LuoBu2");
                    ShowCai();
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20213)
            {
                ShowJing();
                return;
            }
        }
    }
    /// <summary>
    /// Opens the first inactive slot in Mu1, Mu2, Mu3 order, one per call. For example, with only
    /// Mu1 active, a call opens Mu2. When all three are active, the call does nothing.
    /// </summary>
    private void ShowMu()
    {
        if (!GetObj("Mu1").activeSelf)
        {
            GetObj("Mu1").SetActive(true);
            return;
        }
        if (!GetObj("Mu2").activeSelf)
        {
            GetObj("Mu2").SetActive(true);
            return;
        }
        if (!GetObj("Mu3").activeSelf)
        {
            GetObj("Mu3").SetActive(true);
            return;
        }
    }
    private void ShowCao()
    {
        OpenObj("Grass4");
    }
    private void ShowJing()
    {
        if (GetObj("Grass4").activeSelf)
        {
            TakeAway();
            OpenObj("Jing");
            StartCoroutine(Delety());
        }
    }


    /// <summary>
    /// After 0.5 s, Grass4 becomes Grass2FIre. With Mu1, Mu2 and Mu3 all active, the round
    /// continues. Otherwise input is locked, and 0.5 s later Grass2FIre becomes Grass2Mie and game
    /// over is reported; for example, this happens with only Mu1 and Mu2 open.
    /// </summary>
    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("Jing");
        CloseObj("Grass4");
        OpenObj("Grass2FIre");
        if (GetObj("Mu1").activeSelf && GetObj("Mu2").activeSelf && GetObj("Mu3").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = true;
        }
        else
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            yield return new WaitForSeconds(0.5f);
            CloseObj("Grass2FIre");
            OpenObj("Grass2Mie");
            Singleton<UIGameManager>.Instance.GameOver("稻草堆熄灭");
        }
     
    }

    /// <summary>
    /// Called after each ingredient is added. The check covers all four objects, so only the last
    /// one added, in any order, starts the finish.
    /// </summary>
    private void ShowCai()
    {
        if (GetObj("TuDou2").activeSelf && GetObj("Cong2").activeSelf && GetObj("LaJiao2").activeSelf && GetObj("LuoBu2").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            StartCoroutine(Delety2());
        }
    }
    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("Wa1");
        OpenObj("Cai2");
        CloseObj("PeoPle");
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("Tuan");
        Singleton<UIGameManager>.Instance.GameCompelete("众人围着烧烤");
    }
}
