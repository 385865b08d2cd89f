/*
 * Using item 20230 on the hole shows the Qiu2 object and pulls Fish to it over one second, pausing
 * input until Fish arrives and Qiu2 hides again.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 洞穴
/// </summary>
public class Hole : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20230, ShowFish);
    }

    void ShowFish()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        OpenObj("Qiu2");

        GetObj("Fish").transform.DOMove(GetObj("Qiu2").transform.position, 1).OnComplete(() =>
         {
             CloseObj("Qiu2");
             Singleton<UIGameManager>.Instance.isGameStart = true;
         });
    }
}
