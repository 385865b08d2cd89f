/*
 * Clicking the butterfly flips HuDie to face the other way, moves it horizontally to HuDieEnd,
 * then flips it back and returns it, blocking input for the full two seconds.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 蝴蝶
/// </summary>
public class HuDie : BaseProp
{
    private Vector3 startPos;
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetObj("HuDie").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // The return x comes from this object, not from HuDie.
        startPos = transform.position;
        GetObj("HuDie").transform.DOMoveX(GetObj("HuDieEnd").transform.position.x, 1).OnComplete(() =>
         {
             GetObj("HuDie").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
             GetObj("HuDie").transform.DOMoveX(startPos.x, 1).OnComplete(() =>
             {
                 Singleton<UIGameManager>.Instance.isGameStart = true;
             });
         });
    }

}
