/*
 * Using item 20227 opens Apple2 and Jian and tweens Jian to JianEnd over 1 s. On arrival, the
 * grass images and the scene background take the public blackGrass and black sprites. The listed
 * characters are closed, the player is hidden, and XiaoGangBlack and YingHuoChongGuang open.
 */
using DG.Tweening;
using UnityEngine;

public class Sun : BaseProp
{
    public Sprite black;
    public Sprite blackGrass;
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20227, ChangeBlack);
     
    }

    /// <summary>
    /// No GameOver or GameCompelete call is made here, and isGameStart is left unchanged.
    /// </summary>
    public void ChangeBlack()
    {
        OpenObj("Apple2");
        OpenObj("Jian");
        GetObj("Jian").transform.DOMove(GetObj("JianEnd").transform.position, 1f).OnComplete(()=> {
            GetObj("LeftGrass").GetComponent<UnityEngine.UI.Image>().sprite = blackGrass;
            GetObj("RightGrass").GetComponent<UnityEngine.UI.Image>().sprite = blackGrass;
            GetObj("Grass1").GetComponent<UnityEngine.UI.Image>().sprite = blackGrass;
            GetObj("Grass12").GetComponent<UnityEngine.UI.Image>().sprite = blackGrass;
            CloseObj("Jian");
            CloseObj("Apple2");
            CloseObj("XIaoDaiCry");
            CloseObj("XiaoHuaiTake");
            CloseObj("Sun");
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangBlack");
            Singleton<UIGameManager>.Instance.scene.bg.GetComponent<UnityEngine.UI.Image>().sprite = black;
            CloseObj("YingHuoChong");
            OpenObj("YingHuoChongGuang");
        });
       
    }
}
