/*
 * Offers four ways to handle the tadpole. A direct click, or item 20212 through Bottle, lets it
 * swim to TadpoleEnd with game over. Item 20238 through BuWang plays a net sequence that also ends
 * in game over. Only item 20236 through BianBottle draws it into the bottle and completes the
 * round. TadpoleMoveGameOver is the shared ending: after a 1 s move, it reports game over and
 * deactivates this object.
 */
using DG.Tweening;
using UnityEngine;

public class Tadpole : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        { 
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        TadpoleMoveGameOver("蝌蚪向下游走");
    }

    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20238, BuWang);
        ConstainIdOnce(20212, Bottle);
        ConstainIdOnce(20236, BianBottle);
    }
    // 放瓶子 
    public void Bottle()
    {
        OpenObj("Bottle");
        GetObj("Bottle").transform.DOMove(GetObj("BottleEnd1").transform.position, 0.5f).OnComplete(()=> {
            TadpoleMoveGameOver("蝌蚪向下游走&被空瓶惊吓");
        });
       
    }
    // 塑料瓶子变形
    public void BianBottle()
    {
        OpenObj("BottleNie");
        GetObj("BottleNie").transform.DOScale(1, 0.5f).OnComplete(()=> {
            CloseObj("BottleNie");
            OpenObj("Bottle");
            // Tadpole first moves to Tadpole1 and then to BottleNie's position. BottleNie is
            // closed by then, but its transform is still read.
            GetObj("Tadpole").transform.DOMove(GetObj("Tadpole1").transform.position, 1).OnComplete(()=> {
                GetObj("Tadpole").transform.DOMove(GetObj("BottleNie").transform.position,1).OnComplete(()=> {
                    CloseObj("Bottle");
                    GetObj("Tadpole").GetComponent<UnityEngine.UI.Image>().enabled = false;
                    OpenObj("BottleHave");
                    Singleton<UIGameManager>.Instance.GameCompelete("成功抓到蝌蚪");
                });

            });
        });
    }
    // 用捕网挡住
    public void BuWang()
    {
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        OpenObj("Net");
        OpenObj("TadpoleBu");
        GetObj("TadpoleBu").transform.DOMove(GetObj("Tadpole").transform.position, 0.2f).OnComplete(() => {
            CloseObj("Water");
            GetObj("TadpoleBu").transform.DOMove(GetObj("TadpoleEnd").transform.position, 1).OnComplete(() => {
                Singleton<UIGameManager>.Instance.GameOver("蝌蚪向下游走&被捕网惊吓");
                gameObject.SetActive(false);
            });
        });
        // Water opens as soon as the first tween starts, so it shows during the 0.2 s approach. It
        // is closed again when TadpoleBu reaches Tadpole.
        OpenObj("Water");
    }
    public void TadpoleMoveGameOver(string name)
    {
        GetObj("Tadpole").transform.DOMove(GetObj("TadpoleEnd").transform.position, 1).OnComplete(() => {
            Singleton<UIGameManager>.Instance.GameOver(name);
            gameObject.SetActive(false);
        });
    }
}
