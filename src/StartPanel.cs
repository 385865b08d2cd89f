/*
 * Drives the start menu. On Start it shows the mute overlay to match GameManager.sound and opens
 * the level choice panel when the saved OpenPanel flag asks for it. Its buttons show that panel,
 * toggle sound through GameManager, or raise the unlocked level count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : MonoBehaviour
{
    public GameObject choicePanel;
    public GameObject soundOff;
    public Image sound;
    private void Start()
    {
        ChangeIcon();
        // Coming back from a level (UIGameManager.OnBackBtn) opens the level choice panel.
        if (PlayerPrefs.GetString("OpenPanel") == "ChoicePanel")
        {
            OpenPanel();
        }
    }

    public void OnStartBtn()
    {
        // Does the same as OpenPanel, but first shows the banner ad.
        AdmobInterface.instance.ShowBanner();
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        choicePanel.SetActive(true);
    }
    /// <summary>
    /// 打开弹出窗口
    /// </summary>
    public void OpenPanel()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        choicePanel.SetActive(true);
    }

    /// <summary>
    ///声音开关
    /// </summary>
    public void OnSoundBtn()
    {
        Singleton<GameManager>.Instance.OnSoundBtn();

        ChangeIcon();
    }

    public void ChangeIcon()
    {//改变图标状态
        // The mute overlay is visible whenever sound is anything other than 1.
        if (Singleton<GameManager>.Instance.sound == 1)
        {
            soundOff.SetActive(false);
        }
        else
        {
            soundOff.SetActive(true);
        }
    }

    public void OpenLevel()
    {
        // Sets only the in-memory unlocked maximum to 24 and does not save it, so the change lasts
        // until GameManager.Init reads the saved value again.
        Singleton<GameManager>.Instance.currenMaxLevel = 24;
    }
}
