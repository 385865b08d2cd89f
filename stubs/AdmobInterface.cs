// Stand-in for the ad service's interface (AdmobInterface of the ad SDK): it shows no ad and
// only logs what would show. A reward video counts as watched to its end.
using UnityEngine;

public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void ShowBanner() { Debug.Log("Ad: banner"); }
    public void ShowInterstitialIE() { Debug.Log("Ad: interstitial"); }
    public void ShowRect() { Debug.Log("Ad: rect"); }
    public void HideRect() { Debug.Log("Ad: rect hidden"); }

    public void ShowRewardVideo(System.Action callback)
    {
        Debug.Log("Ad: reward video");
        callback();
    }
}
