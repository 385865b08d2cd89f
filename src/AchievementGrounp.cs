/*
 * Asset grouping an array of AchievementData entries into one set.
 */
using UnityEngine;
[System.Serializable]
public class AchievementGrounp : ScriptableObject
{
    [SerializeField]
    public AchievementData[] achievementGrounps;
}
