/*
 * A river click always ends the round. If XiaoGang or XiaoGangTakeBie is active, the result is
 * game over. Otherwise XiaoGangTakeQuan is swapped for XiaoGangQuanYan and the round completes.
 */
using UnityEngine;

public class River : BaseProp
{
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // 小刚下去玩水溺亡
        if (GetObj("XiaoGang").activeSelf || GetObj("XiaoGangTakeBie").activeSelf)
        {
            // Both poses are closed whichever was active, so one branch covers the two cases.
            CloseObj("XiaoGang");
            CloseObj("XiaoGangTakeBie");
            OpenObj("XiaoGangYan");
            Singleton<UIGameManager>.Instance.GameOver("小刚被淹状");
        }else
        {
            CloseObj("XiaoGangTakeQuan");
            OpenObj("XiaoGangQuanYan");
            Singleton<UIGameManager>.Instance.GameCompelete("小刚快乐戏水&有游泳圈");
        }
       
        
    }
}
