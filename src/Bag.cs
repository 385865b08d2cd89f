/// <summary>
/// 袋子类
/// </summary>
public class Bag : BaseProp
{
    public void Action()
    {
        if(!Singleton<UIGameManager>.Instance.isGameStart)
        {
            return;
        }
        // Taking the bag while Mother is visible stops the game and ends it as a loss. Otherwise
        // the bag's own Prop component goes into the item pack and play continues.
        if(GetObj("Mother").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("Mother");
            OpenObj("MotherNu");
            Singleton<UIGameManager>.Instance.HidePlayer();
            OpenObj("XiaoGangXia");

            Singleton<UIGameManager>.Instance.GameOver("偷妈妈背篼里的塑料瓶");
        }
        else
        {
            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
        }
        
    }

    
}
