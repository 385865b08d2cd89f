/*
 * Handles a held item used on the nut. Only item id 20208 cracks it: the item is taken, the Nut
 * canvas group is closed and NutBreak opens. When XiaoGang is inactive, MouthPi gives way to
 * Mouth. DogNo then decides the outcome: if it is active, a scripted dog sequence ends in game
 * over; if not, MouthArea is opened for raycasts.
 */
using DG.Tweening;
using UnityEngine;

public class Nut : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20208)
        {
            Singleton<UIGameManager>.Instance.currentItemGrid.TakeAway();
            Singleton<UIGameManager>.Instance.CloseImage(GetObj("Nut").GetComponent<CanvasGroup>());
            OpenObj("NutBreak");
            if (!GetObj("XiaoGang").activeSelf)
            {
                CloseObj("MouthPi");
                OpenObj("Mouth");
                if (GetObj("DogNo").activeSelf)
                {
                    // Input is locked before the tween so that nothing else can resolve the round
                    // during the 1 s delay plus the 1 s move. The callbacks then run in order,
                    // with game over coming about 3 s after the item is used.
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    GetObj("DogNo").transform.DOMove(GetObj("Mouth").transform.position, 1).SetDelay(1).OnComplete(() => {
                        CloseObj("XiaoGangRun");
                        OpenObj("XiaoGangBeFind");
                        CloseObj("Mouth");
                        OpenObj("DogEat");
                        CloseObj("DogNo");
                        GetObj("DogEat").transform.DOMoveX(GetObj("DogEatEnd").transform.position.x, 1).OnComplete(() => {
                            CloseObj("DogEat");
                            Singleton<UIGameManager>.Instance.GameOver("失败之狗拿耗子");

                        });
                    });
                }
                else
                {
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("MouthArea"));
                }
            }


        }
    }
}
