/*
 * Fire prop that also forwards pointer entry to EnterAction. PlayAction runs the base behaviour,
 * then passes item 20215 and ShowFire to ConstainIdOver. ShowFire swaps the grass and tree for
 * their burning objects and the characters for other poses. It then chains two tweens: MotherRun
 * moves to MotherShui over one second, and a two-second scale tween on MotherShui runs before the
 * fires are replaced by their put-out objects and the level completes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 火
/// </summary>
public class Fire : BaseProp, IPointerEnterHandler
{
    public void OnPointerEnter(PointerEventData eventData)
    {
        EnterAction();
    }
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOver(20215, ShowFire);
    }

    void ShowFire()
    {
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.DaoCao);
        }
        CloseObj("TreeNo");
        CloseObj("GrassNo");
        OpenObj("GrassFire");
        OpenObj("TreeFire");
        CloseObj("XiaoGang");
        CloseObj("XiaoAi");
        OpenObj("XiaoAiXia");
        OpenObj("XiaoGangXia");
        CloseObj("Mother");
        OpenObj("MotherRun");
        GetObj("MotherRun").transform.DOMove(GetObj("MotherShui").transform.position, 1).OnComplete(() =>
         {
             CloseObj("MotherRun");
             OpenObj("MotherShui");
             GetObj("MotherShui").transform.DOScale(1, 2).OnComplete(() =>
             {
                 CloseObj("GrassFire");
                 CloseObj("TreeFire");
                 OpenObj("TreeMie");
                 OpenObj("GrassMie");
                 Singleton<UIGameManager>.Instance.GameCompelete("妈妈救火");
             });
         });
    }
}
