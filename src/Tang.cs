/*
 * Using item 20210 while the round runs opens Tang. Two seconds later, Tang becomes TangHave and
 * AntHoleNo becomes AntHoleHave, and no outcome is reported.
 */
using System.Collections;
using UnityEngine;

public class Tang : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        ConstainIdOnce(20210, () => {
            OpenObj("Tang");
            StartCoroutine(Delety());
        });
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(2f);
        CloseObj("Tang");
        OpenObj("TangHave");
        CloseObj("AntHoleNo");
        OpenObj("AntHoleHave");
    }
}
