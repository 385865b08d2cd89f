/*
 * Clicking the pan during a round locks input, swaps Mother for MotherNu and reports game over.
 */
using UnityEngine;

public class Pan : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("Mother");
        OpenObj("MotherNu");
        Singleton<UIGameManager>.Instance.GameOver("偷肉失败&锅在台子上");
    }
}
