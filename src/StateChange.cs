/*
 * Swaps the first shown object for the second when Change is called, but only once
 * UIGameManager.isGameStart is true.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StateChange : BaseProp
{
    public GameObject showItem1;
    public GameObject showItem2;

    private bool state;



    public void Change()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        showItem1.SetActive(false);
        showItem2.SetActive(true);
    }

}
