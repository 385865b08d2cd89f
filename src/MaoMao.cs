/*
 * Using item 20233 shows MaoMao's image and the Pen object and pauses input. Half a second later
 * Pen closes and MaoMao moves to MaoMaoEnd over one second, after which input resumes and MaoMao
 * is deactivated.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 毛毛
/// </summary>
public class MaoMao : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(20233, ShowPen);
    }
    public void ShowPen()
    {
        GetObj("MaoMao").GetComponent<Image>().enabled=true;
        OpenObj("Pen");
        if (SoundManager.Instance != null)
        {
            SoundManager.Instance.PlayEffect(SoundType.PenWu);
        }
        // Input stays paused for about 1.5 seconds in total.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(0.5f);
        CloseObj("Pen");
        GetObj("MaoMao").transform.DOMove(GetObj("MaoMaoEnd").transform.position, 1).OnComplete(() =>
         {
             Singleton<UIGameManager>.Instance.isGameStart = true;
             CloseObj("MaoMao");
         });
    }


}
