/*
 * When the game is running, Action shakes this prop for one second and then flies MaoMao to its
 * end marker and hides it. At the same time a coroutine waits 1.5 seconds, swaps Mother for
 * MotherCry and JianDao, and flies MotherCry off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 树
/// </summary>
public class Tree : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        transform.DOShakePosition(1, new Vector3(5, 0, 0), 10, 90).OnComplete(() =>
        {
            OpenObj("MaoMao");
            GetObj("MaoMao").transform.DOMove(GetObj("MaoMaoEnd").transform.position, 1).OnComplete(() =>
            {
                CloseObj("MaoMao");
            });
        });
        // This starts together with the shake, not after it, so the 1.5 s wait overlaps the 1 s
        // shake and the MaoMao flight that follows it.
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(1.5f);
        CloseObj("Mother");
        OpenObj("MotherCry");
        OpenObj("JianDao");
        GetObj("MotherCry").transform.DOMove(GetObj("MotherCryEnd").transform.position, 1).OnComplete(() =>
        {
            CloseObj("MotherCry");
        });
    }

}
