/*
 * Clicking the crack stops the game, shows Hole1, swaps the player for the XiaoGangXia pose and
 * reports a loss, all at once with no delay.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 裂缝
/// </summary>
public class Lie : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetObj("Lie1").GetComponent<Image>();
        OpenObj("Hole1");
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangXia");
        Singleton<UIGameManager>.Instance.GameOver("被裂缝串出的蛇吓");
    }
}
