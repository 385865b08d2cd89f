using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Level choice panel: the 24 levels over GameManager.maxPage pages, each slot with its level's
/// icon and a lock on the levels above GameManager.currenMaxLevel.
/// </summary>
public class ChoicePanel : MonoBehaviour
{
    public Image[] levelImages;
    public GameObject[] locks;
    private int page;

    private void OnEnable()
    {
        ShowPage();
    }

    public void OnLastBtn()
    {
        if (page > 0)
        {
            page--;
            ShowPage();
        }
    }

    public void OnNextBtn()
    {
        if (page < Singleton<GameManager>.Instance.maxPage - 1)
        {
            page++;
            ShowPage();
        }
    }

    private void ShowPage()
    {
        for (int i = 0; i < levelImages.Length; i++)
        {
            int level = GetLevel(i);
            levelImages[i].sprite = Singleton<GameManager>.Instance._levelIconGrounp.levelIconGrounp[level - 1];
            locks[i].SetActive(level > Singleton<GameManager>.Instance.currenMaxLevel);
        }
    }

    private int GetLevel(int num)
    {
        return page * (24 / Singleton<GameManager>.Instance.maxPage) + num + 1;
    }

    /// <summary>
    /// An unlocked level is stored as the current one and the level scene loads.
    /// </summary>
    public void OnLevelBtn(int num)
    {
        int level = GetLevel(num);
        if (level > Singleton<GameManager>.Instance.currenMaxLevel)
        {
            return;
        }
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        PlayerPrefs.SetInt("TZSCurrentLevel", level);
        SceneManager.LoadScene("Game");
    }
}
