/*
 * Inspector-editable asset holding a list of text assets.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class LanguageData : ScriptableObject
{
    [SerializeField]
    public List<TextAsset> textAssets;
}
