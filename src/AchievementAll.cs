/*
 * Inspector-editable asset holding a list of AchievementGrounp assets.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AchievementAll : ScriptableObject
{

    [SerializeField]
    public List<AchievementGrounp> achievement;
}
