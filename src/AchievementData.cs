/*
 * One achievement entry, holding a numeric id, a display name and an icon sprite.
 */
using UnityEngine;
[System.Serializable]
public class AchievementData 
{
    public int id;
    public string achievementName;
    public Sprite sprite;
}
