/*
 * Asset listing one tip group per language; GameManager.LoadLanguage picks one by index 0 to 4.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class TipDataAll : ScriptableObject
{
    [SerializeField]
    public List<TipDataGrounp> tipDataAll;
}
