/*
 * PlayAction, guarded by isGameStart, checks the used item id against a long list. Some ids swap
 * this figure for another pose. 20225 and 20226 end or complete the level. 20212 and 20245 play a
 * short pose and then put a prop into ItemPack. 20228, 20248 and 20250 start longer sequences.
 * Delety and Delety2 are coroutines that continue the 20245 and 20248 branches after a delay.
 * Action drowns this character, and ActionS5 plays the running scene, whose outcome depends on
 * NutBreak and DogNo.
 */
using DG;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小刚
/// </summary>
public class XiaoGang : BaseProp
{
    /// <summary>
    /// Delety adds this to the pack instead of this prop's own Prop when item 20244 is held.
    /// </summary>
    public Prop mergeProp;

    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        // This and the next two handlers hide this whole GameObject after showing the replacement
        // figure.
        ConstainIdOnce(20217, () =>
        {
            OpenObj("XiaoGangDai");
            this.gameObject.SetActive(false);
        });

        //布
        ConstainIdOnce(20216, () =>
        {
            OpenObj("XiaoGangMotherCloth");
            this.gameObject.SetActive(false);
        });

        //盾牌
        ConstainIdOnce(20219, () =>
        {
            OpenObj("XiaoGangFang");
            this.gameObject.SetActive(false);
        });

        //失败之萤火虫不发光
        ConstainIdOver(20225, () =>
        {
            Singleton<UIGameManager>.Instance.GameOver("失败之萤火虫不发光&背景有太阳");
        });

        ConstainIdOver(20226, () =>
        {
            Singleton<UIGameManager>.Instance.GameCompelete("成功之发光的萤火虫&背景夜晚");
        });

        ConstainIdOnce(20228, ShowATong);

        //拿杯子
        ConstainIdOnce(20212, () =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoGangNie");
            // Scaling to 1 over 0.5 s serves as a short delay. When it ends, this prop's own Prop
            // is added to the pack and the image comes back.
            GetObj("XiaoGangNie").transform.DOScale(1, .5f).OnComplete(() =>
            {
                Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
                GetComponent<Image>().enabled = true;
                CloseObj("XiaoGangNie");
            });
        });

        //猫
        ConstainIdOnce(20240, () =>
        {
            OpenObj("XiaoGangTakeMao");
            CloseObj("XiaoGang");
        });

        //酥油
        ConstainIdOnce(20241, () =>
        {
            OpenObj("XiaoGangTakeSu");
            CloseObj("XiaoGang");
        });

        //别
        ConstainIdOnce(20242, () =>
        {
            OpenObj("XiaoGangTakeBie");
            CloseObj("XiaoGang");
        });

        //圈
        ConstainIdOnce(20243, () =>
        {
            OpenObj("XiaoGangTakeQuan");
            CloseObj("XiaoGang");
        });


        //泪水
        ConstainIdOnce(20245, () =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoGangTakeLiu");

            // The tear pose shows for 0.6 s. Delety then restores the image and decides what goes
            // into the pack.
            StartCoroutine(Delety());
        });

        ConstainIdOver(20248, ShowShao);

        ConstainIdOnce(20250, ShowFengHuoLun);
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(.6f);
        CloseObj("XiaoGangTakeLiu");
        GetComponent<Image>().enabled = true;
        //判断有没有芒芒
        if (Singleton<ItemPack>.Instance.IsContainsItem(20244))
        {
            // The PlayerPrefs key is "Item" followed by this prop's id (id 12 would give
            // "Item12"). It is set to 1 and ItemManager is refreshed, but only when ItemManager
            // doesn't already contain the id.
            if (!Singleton<ItemManager>.Instance.ContainsItem(GetComponent<Prop>().id))
            {
                PlayerPrefs.SetInt("Item" + GetComponent<Prop>().id, 1);
                Singleton<ItemManager>.Instance.UpdateDta();
            }

            // The held 20244 is consumed and mergeProp goes in its place. Without 20244, only this
            // prop's own Prop is added.
            Singleton<ItemPack>.Instance.RemveItem(20244);
            Singleton<ItemPack>.Instance.PutIn(mergeProp);
        }
        else
        {
            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
        }
    }

    public void ShowATong()
    {
        // The player is hidden, then Yan scales for 0.5 s before being swapped for XiaoGangA.
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("Yan");
        GetObj("Yan").transform.DOScale(1, .5f).OnComplete(() =>
        {
            CloseObj("Yan");
            OpenObj("XiaoGangA");
        });
    }

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.isGameStart = false;
        // This is the same drowning slide as the other characters, but it takes 1 s here instead
        // of 0.5 s.
        transform.position = GetObj("XiaoGang2").transform.position;
        transform.DOMove(GetObj("Lie").transform.position, 1).OnComplete(() =>
        {
            GetComponent<Image>().enabled = false;
            OpenObj("XiaoGangYan");
            Singleton<UIGameManager>.Instance.GameOver("冰面小刚被淹");
        });

    }

    void ShowShao()
    {
        GetComponent<Image>().enabled = false;
        OpenObj("XiaoGangChui");
        // SoundManager may be missing, so both this play and the pause in Delety2 check for it
        // first.
        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayBgm2(SoundType.Shao, false);
        StartCoroutine(Delety2());
    }

    IEnumerator Delety2()
    {
        // The sound plays for 2 s and is then paused. XiaoHei walks 2 s to XiaoHeiTake, and the
        // carrying figure moves 1 s more before the level completes, about 5 s after ShowShao
        // started.
        yield return new WaitForSeconds(2);

        if (Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.bgm2.Pause();
        CloseObj("XiaoGangChui");
        GetComponent<Image>().enabled = true;
        OpenObj("XiaoHei");
        GetObj("XiaoHei").transform.DOMove(GetObj("XiaoHeiTake").transform.position, 2).OnComplete(() =>
        {
            CloseObj("XiaoHei");
            OpenObj("XiaoHeiTake");
            // Rabbit disappears at the moment XiaoHei switches to its carrying figure.
            CloseObj("Rabbit");
            GetObj("XiaoHeiTake").transform.DOMove(GetObj("XiaoHeiTakeEnd").transform.position, 1).OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.GameCompelete("小黑叼洋娃娃在冰面行走");
            });
        });

    }

    /// <summary>
    /// 冰面捆绑器
    /// </summary>
    void ShowFengHuoLun()
    {
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // This figure is hidden through its CanvasGroup via CloseImage, while the other rides
        // disable the Image component.
        Singleton<UIGameManager>.Instance.CloseImage(GetComponent<CanvasGroup>());
        OpenObj("XiaoGangQi");
        GetObj("XiaoGangQi").transform.DOMove(GetObj("XiaoGangQiEnd").transform.position, .5f).OnComplete(() =>
        {
            CloseObj("XiaoGangQi");
            OpenObj("Xia");
            OpenObj("XiaoGangDown");
            // The 2 s drop and Xia's 1 s move start together. GameOver fires when the drop
            // finishes.
            GetObj("XiaoGangDown").transform.DOMoveY(GetObj("XiaoGangEnd").transform.position.y, 2)
            .OnComplete(() =>
            {
                Singleton<UIGameManager>.Instance.GameOver("小刚骑皮皮虾");
            });
            GetObj("Xia").transform.DOMove(GetObj("XiaEnd").transform.position, 1).OnComplete(() =>
            {
                CloseObj("Xia");
            });
        });
    }

    public void ActionS5()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;

        Singleton<UIGameManager>.Instance.HidePlayer();

        // The running figure and the hidden player happen on every call past the guard. Everything
        // else needs NutBreak to be active.
        OpenObj("XiaoGangRun");
        if (GetObj("NutBreak").activeSelf)
        {
            CloseObj("MouthPi");
            OpenObj("Mouth");
            // With DogNo active, input stops, the dog moves 1 s to Mouth, and then the eating dog
            // runs 1 s along x before GameOver, about 2 s in all. Without DogNo, MouthArea is made
            // tappable and the game continues.
            if (GetObj("DogNo").activeSelf)//拿捏到了狗
            {
                Singleton<UIGameManager>.Instance.isGameStart = false;
                GetObj("DogNo").transform.DOMove(GetObj("Mouth").transform.position, 1).OnComplete(() =>
                {
                    CloseObj("XiaoGangRun");
                    OpenObj("XiaoGangBeFind");
                    CloseObj("Mouth");
                    OpenObj("DogEat");
                    CloseObj("DogNo");
                    GetObj("DogEat").transform.DOMoveX(GetObj("DogEatEnd").transform.position.x, 1).OnComplete(() =>
                    {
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
