/*
 * Asset holding one language's tip records, which GameManager.GetTip scans.
 */
using UnityEngine;
public class TipDataGrounp : ScriptableObject
{
    public TipData[] tipDatas;
}
