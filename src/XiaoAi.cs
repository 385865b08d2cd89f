/*
 * Action branches on the GameObject's name. On "XiaoAi" it plays a grab animation and ends the
 * game. On "XiaoAiTake" it hides this image and adds an item to ItemPack. PlayAction reacts to the
 * used item id through the base helpers: 20235 ends in GameOver, 20221 completes the level, and
 * 20250 plays a riding sequence that ends in GameOver.
 */
using DG;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小爱
/// </summary>
public class XiaoAi : BaseProp
{
    public Prop porpItem;

    public Prop mergePorpItem;

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        // The same component serves two scene objects, and the name decides the behaviour. Any
        // other name does nothing.
        if (gameObject.name == "XiaoAi")
        {
            // The flag is cleared before the 2 s tween, so the guard above ignores repeated taps
            // while the animation plays.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetComponent<Image>().enabled = false;
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangZhua");
            OpenObj("XiaoAiBeZhua");

            // Scaling to 1 over 2 s acts here as a timer. Whether the size visibly changes depends
            // on the object's starting scale.
            GetObj("XiaoAiBeZhua").transform.DOScale(1, 2).OnComplete(() =>
            {
                CloseObj("XiaoAiBeZhua");
                CloseObj("XiaoGangZhua");

                OpenObj("XiaoAiNu");
                OpenObj("XiaoGangXia");
                Singleton<UIGameManager>.Instance.GameOver("失败之扯小爱头发");
            });
        }
        else if (gameObject.name == "XiaoAiTake")
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoAiXiao");
            // When item 20222 is already held, it is removed and the merged item is added instead
            // of the plain one.
            if (Singleton<ItemPack>.Instance.IsContainsItem(20222))
            {
                Singleton<ItemPack>.Instance.RemveItem(20222);
                Singleton<ItemPack>.Instance.PutIn(mergePorpItem);
            }
            else
            {
                Singleton<ItemPack>.Instance.PutIn(porpItem);
            }
        }
    }

    public override void PlayAction()
    {
        base.PlayAction();
        //送花
        ConstainIdOnce(20235, () =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoAiNv");
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangXia");

            Singleton<UIGameManager>.Instance.GameOver("送蔫了的花小爱生气&水枪");
        });

        ConstainIdOver(20221, () =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoAiTake");

            Singleton<UIGameManager>.Instance.GameCompelete("小爱笑着手拿花&火星赶蜜蜂");
        });

        ConstainIdOnce(20250, ShowFengHuoLun);
    }

    /// <summary>
    /// 冰面捆绑器
    /// </summary>
    void ShowFengHuoLun()
    {
        // Input stays stopped for the whole sequence. GameOver follows the 0.5 s ride and then the
        // 2 s drop, about 2.5 s after this call.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoAiQi");
        GetObj("XiaoAiQi").transform.DOMove(GetObj("XiaoAiQiEnd").transform.position, .5f).OnComplete(() =>
        {
            CloseObj("XiaoAiQi");
            OpenObj("Rabbit");
            OpenObj("XiaoAiDown");
            // The 2 s drop and the Rabbit's 1 s move start together. The game ends on the drop,
            // which finishes last.
            GetObj("XiaoAiDown").transform.DOMoveY(GetObj("XiaoAiEnd").transform.position.y, 2).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.GameOver("小爱骑兔子");
            });
            GetObj("Rabbit").transform.DOMove(GetObj("RabbitEnd").transform.position,1).OnComplete(() =>
            {
                CloseObj("Rabbit");
            });


        });
    }
}
