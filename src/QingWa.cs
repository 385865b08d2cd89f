/*
 * Resolves a click by which frog is active (QingWa or HongWa) and by which XiaoGang pose is
 * active. Each branch locks input, swaps that pose for its sitting variant, and then either
 * reports at once or ends the round after a half-second coroutine. Only XiaoGangTakeSu with QingWa
 * completes the round.
 */
using System.Collections;
using UnityEngine;

public class QingWa : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("QingWa").activeSelf)
        {
            ClickQingWa();
        }
        if (GetObj("HongWa").activeSelf)
        {
            ClickHongWa();
        }
    }
    // 点击青蛙
    private void ClickQingWa() {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // Poses are tested in order and the first active one wins. If none is active, isGameStart
        // stays false and nothing else happens.
        if (GetObj("XiaoGang").activeSelf)
        {
            CloseObj("XiaoGang");
            OpenObj("XiaoGangSit");
            StartCoroutine(Delety("XiaoGangSit", "小刚抬起一只肿起的手&青蛙"));
            return;
        }
        if (GetObj("XiaoGangTakeMao").activeSelf)
        {
            CloseObj("XiaoGangTakeMao");
            OpenObj("XiaoGangTakeMaoSit");
            StartCoroutine(Delety("XiaoGangTakeMaoSit", "小刚抬起一只肿起的手&青蛙"));
            return;
        }
        if (GetObj("XiaoGangTakeSu").activeSelf)
        {
            CloseObj("XiaoGangTakeSu");
            OpenObj("XiaoGangTakeSuSit");
            Singleton<UIGameManager>.Instance.GameCompelete("成功抓到青蛙");
            return;
        }
    }
    /// <summary>
    /// Shared by both frog handlers. It waits 0.5 s, replaces the given sitting pose with
    /// XiaoGangZhong and reports game over under the achievement name it was passed.
    /// </summary>
    IEnumerator Delety(string sitPose, string achievementName)
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj(sitPose);
        OpenObj("XiaoGangZhong");
        Singleton<UIGameManager>.Instance.GameOver(achievementName);
    }
    // 点击橙红蛙
    private void ClickHongWa()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        if (GetObj("XiaoGang").activeSelf)
        {
            CloseObj("XiaoGang");
            OpenObj("XiaoGangSit");
            StartCoroutine(Delety("XiaoGangSit", "小刚抬起一只肿起的手&橙红蛙"));
            return;
        }
        if (GetObj("XiaoGangTakeMao").activeSelf)
        {
            CloseObj("XiaoGangTakeMao");
            OpenObj("XiaoGangTakeMaoSit");
            StartCoroutine(Delety("XiaoGangTakeMaoSit", "小刚抬起一只肿起的手&橙红蛙"));
            return;
        }
        if (GetObj("XiaoGangTakeSu").activeSelf)
        {
            CloseObj("XiaoGangTakeSu");
            OpenObj("XiaoGangTakeSuSit");
            StartCoroutine(Delety2());
            return;
        }
    }
    /// <summary>
    /// Runs in two half-second steps. After the first, HongWa becomes HongWaJump; after the second,
    /// that is closed too and game over is reported, about 1 s after the click.
    /// </summary>
    IEnumerator Delety2()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("HongWa");
        OpenObj("HongWaJump");
        yield return new WaitForSeconds(0.5f);
        CloseObj("HongWaJump");
        Singleton<UIGameManager>.Instance.GameOver("橙红蛙蹦走");
    }
}
