/*
 * Lets two materials be placed before lighting them. Item 20204 opens Gun and item 20205 opens
 * Cao; whichever comes second merges the two into GunAndCao. Item 20206 then lights whatever is
 * present. GunAndCao completes the round at once, while Gun or Cao alone burns for 1 s in
 * SpawnGunFire, turns to smoke and ends in game over.
 */
using System.Collections;
using UnityEngine;

public class SpawnFire : BaseProp
{
    public override void PlayAction()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // Cao is checked when the callback runs, so either order of the two materials ends with
        // GunAndCao.
        ConstainIdOnce(20204, () => {
            if (GetObj("Cao").activeSelf)
            {

                CloseObj("Cao");
                OpenObj("GunAndCao");
            }
            else
            {
                OpenObj("Gun");
            }
        });
        if (Singleton<UIGameManager>.Instance.currentItemGrid != null && Singleton<UIGameManager>.Instance.currentItemGrid.GetItem() != null)
        {
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20205)
            {
                TakeAway();
                if (GetObj("Gun").activeSelf)
                {
                    CloseObj("Gun");
                    OpenObj("GunAndCao");
                }
                else
                {
                    OpenObj("Cao");
                }
                return;
            }
            if (Singleton<UIGameManager>.Instance.currentItemGrid.GetItem().id == 20206)
            {
                // The sound is skipped when no SoundManager instance exists.
                if (Singleton<SoundManager>.Instance != null)
                {
                    Singleton<SoundManager>.Instance.PlayEffect(SoundType.HuoChai);
                }
                TakeAway();
                // Gun is checked first, then Cao, then GunAndCao, and only the first active one is
                // handled. If none is active, the item is still taken and nothing else changes.
                if (GetObj("Gun").activeSelf)
                {
                    // Only the Gun branch locks input here; the Cao branch leaves isGameStart true
                    // during its 1 s burn.
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    CloseObj("XiaoGang");
                    OpenObj("XiaoGangSit");
                    CloseObj("Gun");
                    OpenObj("GunFire");
                    StartCoroutine(SpawnGunFire("GunFire","GunYan"));
                }
                else if (GetObj("Cao").activeSelf)
                {
                    CloseObj("XiaoGang");
                    OpenObj("XiaoGangSit");
                    CloseObj("Cao");
                    OpenObj("CaoFire");
                    StartCoroutine(SpawnGunFire("CaoFire", "CaoYan"));
                }
                else if (GetObj("GunAndCao").activeSelf)
                {
                    CloseObj("XiaoGang");
                    OpenObj("XiaoGangSit");
                    CloseObj("GunAndCao");
                    OpenObj("GunAndCaoFire");
                    Singleton<UIGameManager>.Instance.GameCompelete("木棍稻草混合物点火成功");
                }
               
                return;
            }
        }
    }
    // 拿木棍或者稻草点火
    IEnumerator SpawnGunFire(string fire, string smoke)
    {
        yield return new WaitForSeconds(1f);
        CloseObj(fire);
        OpenObj(smoke);
        if (fire == "GunFire")
        {
            Singleton<UIGameManager>.Instance.GameOver("木棍点火失败");
        }
        else
        {
            Singleton<UIGameManager>.Instance.GameOver("稻草点火失败");
        }

    }
}
