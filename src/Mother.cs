/*
 * Two click handlers on Mother, both ending the game as a loss. Action swaps Mother for MotherNu.
 * ActionS12 stops the game, hides only this object's image, shows MotherNu and replaces the player
 * with XiaoGangXia2.
 */
using UnityEngine.UI;

/// <summary>
/// 妈妈
/// </summary>
public class Mother : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        CloseObj("Mother");
        OpenObj("MotherNu");
        Singleton<UIGameManager>.Instance.GameOver("打扰妈妈修剪草丛");
    }

    public void ActionS12()
    {
        if(!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        GetComponent<Image>().enabled = false;
        OpenObj("MotherNu");
        Singleton<UIGameManager>.Instance.HidePlayer();
        OpenObj("XiaoGangXia2");
        Singleton<UIGameManager>.Instance.GameOver();
    }
}
