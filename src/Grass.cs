/*
 * Grass props with several scene roles. Action slides LeftGrass or RightGrass to its end marker,
 * and whichever finishes second turns on raycasts for the two YingHuoChong areas and turns off its
 * own. ActionS15 picks the grass up unless Bee3 is showing. In PlayAction, item 20215 sends Bee3
 * away while pausing input. Item 20234 runs a sequence that hides this grass, shows RightGrassYu
 * and sends Bee2 off before deactivating this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 草
/// </summary>
public class Grass : BaseProp
{
    /// <summary>
    /// Prop put into the item pack by ActionS15; it is a public field that this class never sets.
    /// </summary>
    public Prop prop;
    public void Action()
    {
        // Any other object name makes Action do nothing, and it runs without the isGameStart check
        // used by the other handlers.
        if(gameObject.name=="LeftGrass")
        {
            transform.DOMove(GetObj("LeftGrassEnd").transform.position, 1).OnComplete(() =>
            {
                // The 0.02 tolerance treats the other grass as having arrived. For example, if the
                // other grass is still 0.5 units from its end, this completion changes nothing,
                // and the other grass's completion opens the areas.
                if (Mathf.Abs(Vector3.Distance(GetObj("RightGrass").transform.position,GetObj("RightGrassEnd").transform.position))<0.02)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(gameObject);
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("YingHuoChongArea"));
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("YingHuoChongGuangArea"));
                }
            });
        }
        else if (gameObject.name == "RightGrass")
        {
            transform.DOMove(GetObj("RightGrassEnd").transform.position, 1).OnComplete(() =>
            {
                if (Mathf.Abs(Vector3.Distance(GetObj("LeftGrass").transform.position, GetObj("LeftGrassEnd").transform.position))<0.02)
                {
                    Singleton<UIGameManager>.Instance.CloseImageRaycast(gameObject);
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("YingHuoChongArea"));
                    Singleton<UIGameManager>.Instance.OpenImageRaycast(GetObj("YingHuoChongGuangArea"));
                }
            });
        }
    }
    public void ActionS15()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        if(GetObj("Bee3").activeSelf)
        {
            Singleton<UIGameManager>.Instance.GameOver("被蜜蜂群追");
        }
        else
        {
            Singleton<ItemPack>.Instance.PutIn(prop);
            Singleton<UIGameManager>.Instance.CloseImageRaycast(gameObject);
        }
    }
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(20234, ShowBadFlower);
        ConstainIdOnce(20215, () =>
         {
             Singleton<UIGameManager>.Instance.isGameStart = false;
             Singleton<UIGameManager>.Instance.HidePlayer();
             OpenObj("XiaoGangTakeGrass");
             GetObj("Bee3").transform.DOMove(GetObj("Bee2End").transform.position, 1).OnComplete(() =>
              {
                  CloseObj("Bee3");
                  CloseObj("XiaoGangTakeGrass");
                  OpenObj("XiaoGang");
                  Singleton<UIGameManager>.Instance.isGameStart = true;
              });
         });
    }

    void ShowBadFlower()
    {
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangTakeGun");
        // The half-second scale tween holds the XiaoGangTakeGun pose before the rest of the
        // sequence runs.
        transform.DOScale(1, 0.5f).OnComplete(() =>
        {
            Singleton<UIGameManager>.Instance.CloseImage(GetComponent<CanvasGroup>());
            CloseObj("XiaoGangTakeGun");
            OpenObj("XiaoGang");
            OpenObj("RightGrassYu");
            GetObj("Bee2").transform.DOMove(GetObj("Bee2End").transform.position, 2).OnComplete(() =>
             {
                 CloseObj("Bee2");
                 gameObject.SetActive(false);
             });
        });
    }



    
}
