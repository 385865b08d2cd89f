/*
 * While the round runs and XiaoGangRun is active, a click on the mouth locks input, hides the
 * Mouth image and the player, opens XiaoGangTake and reports completion.
 */
using DG.Tweening;
using UnityEngine;

public class Mouth : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("XiaoGangRun").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetObj("Mouth").GetComponent<UnityEngine.UI.Image>().enabled = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangTake");
            Singleton<UIGameManager>.Instance.GameCompelete("成功抓老鼠");
        }
    }


}
