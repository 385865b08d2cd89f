using System.Collections;
using UnityEngine;

/// <summary>
/// The loading panel: once shown for a moment, it loads the level and hides.
/// </summary>
public class LoadPanel : MonoBehaviour
{
    private void OnEnable()
    {
        StartCoroutine(Delety());
    }

    IEnumerator Delety()
    {
        yield return new WaitForSeconds(1);
        Singleton<UIGameManager>.Instance.LoadLevel();
        gameObject.SetActive(false);
    }
}
