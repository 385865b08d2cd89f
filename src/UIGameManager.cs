/*
 * Runs a single level scene. Awake connects itself to GameManager, reads the saved current level,
 * and shows the first-run panel or else sets up that level's Scene, arrow buttons, level label and
 * music. Backgrounds pan between imagePosition entries, and isClick blocks a new move until the
 * current tween finishes. A win or loss goes through ChangeIsNew, then the Delety coroutine for
 * ads and music, then the OpenPanel pop-up. Next and Reset reload the active scene, which is how a
 * new level takes effect.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UIGameManager : Singleton<UIGameManager>
{
    [HideInInspector]
    public GameObject[] gameObjects;//检测鼠标点击是否点击背景

    public GameObject tipPanel;

    public ItemGrid currentItemGrid;

    public System.Action enterAction;

    /// <summary>
    /// The entry for level n is at index n - 1, so level 1 uses element 0.
    /// </summary>
    public GameObject[] gamePanelArray;
    //游戏背景面板
    [HideInInspector]
    public int currentLevel = 0;//当前关卡
    public GameObject SuccessPanel;//游戏完成
    public GameObject FailedPanel;//游戏失败
    public GameObject ItemPack;//道具界面
    public bool isGameStart = false;
    /// <summary>
    /// Local positions the current background pans to; currentPosition is an index into this array.
    /// </summary>
    public Vector3[] imagePosition;//背景移动时的位置
    public GameObject leftBtn;
    public GameObject rightBtn;
    private GameObject currentBg;//当前背景
    public GameObject title;
    private int currentPosition;//当前背景位置
    public Image gameOverImage;
    public Image gameCompleteImage;
    public GameObject loadPanel;
    public GameObject getTipPanel;
    public Text levelText;
    public Text text;
    [HideInInspector]
    public Scene scene;
    public GameObject successIsNew;
    public GameObject failedIsNew;
    [HideInInspector]
    private bool isNew;
    public GameObject notComplete;
    public GameObject TutorialPanel;
    public GameObject successLittleAchievement;
    public GameObject failLittleAchievement;
    public Image successLittleAchievementImage;
    public Image failLittleAchievementImage;
    public GameObject first;
    public GameObject over;
    private Vector3 lastPoint = Vector3.zero;
    /// <summary>
    /// Stays false while a pan tween runs, so that OnLeft and OnRight ignore clicks until
    /// OpenLefrOrRightBtn sets it back.
    /// </summary>
    private bool isClick=true;
    protected override void Awake()
    {
        // GameManager.Update spawns its click markers under this transform, and GameManager.Share
        // writes the store address into this text.
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.canvas = transform;
            Singleton<GameManager>.Instance.text = text;
        }
        // isGameStart becomes true only when AdmobInterface exists; otherwise panning, item
        // following and StateChange.Change all stay inactive.
        if (AdmobInterface.instance != null)
        {
            isGameStart = true;
        }
        base.Awake();

        currentLevel = PlayerPrefs.GetInt("TZSCurrentLevel", 1);
        // When the First key has never been saved, only the first-run panel is shown; the level
        // setup, label and music below are all skipped.
        if (!PlayerPrefs.HasKey("First"))
        {
            first.SetActive(true);
            return;
        }
        loadPanel.SetActive(true);//打开加载页面

        //加载关卡
        scene = gamePanelArray[currentLevel - 1].GetComponent<Scene>();

        // Cut levels show neither arrow, while other types start at position 0 with only the right
        // arrow showing.
        if (scene.levelType == LevelType.Cut)
        {
            rightBtn.gameObject.SetActive(false);
            leftBtn.gameObject.SetActive(false);
        }
        else
        {
            rightBtn.SetActive(true);
            leftBtn.SetActive(false);
        }
        Init();
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayBgm(SoundType.bgm, true);
        }
    }

    //关卡初始化
    private void Init()
    {
        tipPanel.gameObject.SetActive(true);
        ItemPack.gameObject.SetActive(true);
        // A saved CN code, or a Simplified or Traditional Chinese system language when no code is
        // saved, gives the Chinese label. Everything else gives the localized Level value followed
        // by the number, for example that value plus "5" for level 5.
        if (PlayerPrefs.HasKey("Language"))
        {
            if (PlayerPrefs.GetString("Language") == "CN")
            {
                levelText.text = "第" + currentLevel + "关";
            }
            else
            {
                levelText.text = Singleton<LocalizationManager>.Instance.GetValue("Level") + currentLevel;
            }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                levelText.text = "第" + currentLevel + "关";
            }
            else
            {
                levelText.text = Singleton<LocalizationManager>.Instance.GetValue("Level") + currentLevel;
            }
        }


        if (currentLevel == 0)
        {
            levelText.gameObject.SetActive(false);
        }
    }


    //改变背景
    public void ChangeBg(GameObject bg)
    {
        currentBg = bg;
    }

    //加载关卡
    public void LoadLevel()
    {
        // Deactivates every level panel, leaving only the current level active.
        foreach (GameObject gameObject in gamePanelArray)
        {
            gameObject.gameObject.SetActive(false);
        }
        gamePanelArray[currentLevel - 1].SetActive(true);
        // For non-Cut levels, the background comes from the Scene chosen in Awake and is reset to
        // imagePosition[0].
        if (gamePanelArray[currentLevel - 1].GetComponent<Scene>().levelType != LevelType.Cut)
        {
            currentBg = scene.GetBg();
            currentBg.transform.localPosition = imagePosition[0];
        }

        // The tutorial is shown only on level 1 and only until TutorialPanel.OnEnterBtn saves the
        // TZSTutorial key.
        if (!PlayerPrefs.HasKey("TZSTutorial") && currentLevel == 1)
        {
            TutorialPanel.SetActive(true);
        }
    }

    private void Update()
    {
        if (isGameStart)
        {
            if (Input.GetKeyDown(KeyCode.D))
            {
                PlayerPrefs.DeleteAll();
            }
            // The held item's icon follows the pointer, 0.2 world units above it, with z set to 0.
            if (currentItemGrid != null && isGameStart)
            {
                //实时跟随鼠标移动
                currentItemGrid.GetIcon().transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y + 0.2f);
            }

        }
    }


    /// <summary>
    /// 添加方法后调用
    /// </summary>
    /// <param name="action"></param>
    public void OpenTipPanel(Sprite itemSprite, System.Action mBack = null)
    {
        // TipPanel runs the registered callback once, on the next click; passing null clears any
        // earlier callback.
        if (!ItemPack.activeSelf)
        {
            ItemPack.SetActive(true);
        }
        tipPanel.GetComponent<TipPanel>().ChangeItemImage(itemSprite);
        tipPanel.GetComponent<TipPanel>().RegistAction(mBack);
        tipPanel.gameObject.SetActive(true);
    }

    /// <summary>
    /// 游戏失败
    /// </summary>
    public void GameOver(string achievementName = null)
    {
        // This records the achievement before the delayed failure panel opens, so the new badge is
        // already set when the panel appears.
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }
        StartCoroutine(Delety(FailedPanel));
    }


    IEnumerator Delety(GameObject panel)
    {
        // The result panel appears half a second after the win or loss.
        yield return new WaitForSeconds(0.5f);
        // The panel is classed by its object name: only an object named Success counts as a win,
        // and any other panel is treated as a loss.
        if (panel.name == "Success")
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayBgm(SoundType.GameCompelter, false);
            }
            // Random.Range with int bounds returns 1, 2 or 3, so a win shows an interstitial one
            // time in three, while a loss always shows one.
            if (Random.Range(1, 4) >= 3 && AdmobInterface.instance != null)
            {
                AdmobInterface.instance.ShowInterstitialIE();
            }
        }
        else
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayBgm(SoundType.GameOver, false);
            }
            if (AdmobInterface.instance != null)
            {
                AdmobInterface.instance.ShowInterstitialIE();
            }
        }
        if (AdmobInterface.instance != null)
        {
            AdmobInterface.instance.ShowRect();
        }
        OpenPanel(panel);

    }

    /// <summary>
    /// 打开下一关
    /// </summary>
    public void Next()
    {
        if (AdmobInterface.instance != null)
        {
            AdmobInterface.instance.HideRect();
        }
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // Past level 24, the over panel is shown and neither the level nor the scene changes.
        if (currentLevel + 1 > 24)
        {
            over.SetActive(true);
            return;
        }

        currentLevel++;
        if (24 < currentLevel)
        {
            currentLevel = 1;
        }
        // Saves the new level before reloading, so that Awake in the reloaded scene reads it.
        PlayerPrefs.SetInt("TZSCurrentLevel", currentLevel);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// 游戏完成
    /// </summary>
    public void GameCompelete(string achievementName = null)
    {
        if (!string.IsNullOrEmpty(achievementName))
        {
            ChangeIsNew(achievementName);
        }
        // Only the first completion of a level sets its TZSComplete key and raises GameManager's
        // unlocked maximum by one, whichever level it is. Replaying a completed level raises
        // nothing.
        if (!PlayerPrefs.HasKey("TZSComplete" + currentLevel))
        {
            if (Singleton<GameManager>.Instance != null)
            {
                Singleton<GameManager>.Instance.Next();
            }
            PlayerPrefs.SetInt("TZSComplete" + currentLevel, 0);
        }
        StartCoroutine(Delety(SuccessPanel));
    }

    /// <summary>
    /// 打开图像
    /// </summary>
    public void OpenImage(CanvasGroup canvas)
    {
        // Shows or hides the group and its input through CanvasGroup alone, leaving the object
        // active.
        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }

    /// <summary>
    /// 关闭图像
    /// </summary>
    /// <param name="canvas"></param>
    public void CloseImage(CanvasGroup canvas)
    {
        canvas.alpha = 0;
        canvas.interactable = false;
        canvas.blocksRaycasts = false;
    }

    public void Reset()
    {
        if (AdmobInterface.instance != null)
        {
            AdmobInterface.instance.HideRect();
        }
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // Reloads the same level, because the saved current level has not changed.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void HideItemPack()
    {
        // The item pack is hidden only when ItemPack reports that it holds no items.
        if (!ItemPack.GetComponent<ItemPack>().HaveItem())
        {
            ItemPack.SetActive(false);
        }
    }

    /// <summary>
    /// 返回上一张背景 
    /// </summary>
    public void OnLeft()
    {
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // The click sound plays even when panning is disabled.
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            // Both arrows are hidden during the 0.2-second tween. The index itself is not
            // range-checked, so only which arrows OpenLefrOrRightBtn shows keeps it inside
            // imagePosition.
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition--;
            currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }


    }

    public void OpenLefrOrRightBtn()
    {
        isClick = true;
        // ThreeMove levels have positions 0 to 2, with both arrows shown at the middle one; other
        // types have positions 0 and 1.
        if (scene.levelType == LevelType.ThreeMove)
        {
            if (currentPosition == 0)
            {
                leftBtn.gameObject.SetActive(false);
                rightBtn.gameObject.SetActive(true);
            }
            else if (currentPosition == 1)
            {
                rightBtn.gameObject.SetActive(true);
                leftBtn.gameObject.SetActive(true);
            }
            else
            {
                leftBtn.gameObject.SetActive(true);
                rightBtn.gameObject.SetActive(false);
            }
        }
        else
        {
            if (currentPosition == 0)
            {
                leftBtn.gameObject.SetActive(false);
                rightBtn.gameObject.SetActive(true);
            }
            else if (currentPosition == 1)
            {

                rightBtn.gameObject.SetActive(false);
                leftBtn.gameObject.SetActive(true);
            }
        }


    }


    /// <summary>
    /// 打开下一张背景
    /// </summary>
    public void OnRight()
    {
        print(isGameStart);
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        if (!isGameStart)
        {
            return;
        }
        if (isClick)
        {
            isClick = false;
            rightBtn.SetActive(false);
            leftBtn.SetActive(false);
            currentPosition++;
            currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
        }

    }

    public void ChangeBgPosition(int num)
    {
        // The check runs before the clamp. For example, num 5 at position 1 passes the check,
        // clamps to 1 and tweens to the same spot. This path neither hides the arrows nor clears
        // isClick.
        if (currentPosition == num)
        {
            return;
        }
        currentPosition = Mathf.Clamp(num, 0, 1);
        currentBg.transform.DOLocalMove(imagePosition[currentPosition], 0.2f).SetEase(Ease.Linear).OnComplete(OpenLefrOrRightBtn);
    }


    /// <summary>
    /// 返回主页面
    /// </summary>
    public void OnBackBtn()
    {
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // StartPanel.Start reads this flag and opens the level choice panel.
        PlayerPrefs.SetString("OpenPanel", "ChoicePanel");
        SceneManager.LoadScene("StartGame");
    }

    /// <summary>
    /// 打开弹出框
    /// </summary>
    public void OpenPanel(GameObject panel)
    {
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // The panel grows from scale 0 to 1 over half a second, and only then does its backdrop
        // darken to half-transparent black. The panel needs an Image component.
        panel.GetComponent<Image>().color = new Color(0, 0, 0, 0);
        panel.transform.localScale = new Vector3(0, 0, 0);
        panel.SetActive(true);
        panel.transform.DOScale(1, 0.5f).OnComplete(() =>
        {
            panel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        });
    }

    public void ClosePanel(GameObject panel)
    {
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.CloseWindows);
        }
        panel.SetActive(false);
    }

    public void OnShare()
    {
        if (Singleton<SoundManager>.Instance != null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        if (Singleton<GameManager>.Instance != null)
        {
            Singleton<GameManager>.Instance.Share();
        }
    }

    /// <summary>
    /// 隐藏
    /// </summary>
    public void HidePlayer()
    {
        scene.HidePlayer();
    }

    public void ChangeIsNew(string name)
    {
        // Only a name that AchievementManager does not yet contain is saved as a PlayerPrefs key
        // with value 1, and it turns on the new badge on both result panels.
        if (!Singleton<AchievementManager>.Instance.ContainsAchievement(name))
        {
            PlayerPrefs.SetInt(name, 1);
            successIsNew.SetActive(true);
            failedIsNew.SetActive(true);
        }
    }

    public GameObject GetObj(string name)
    {
        // GetObj, CloseObj and OpenObj all pass the name on to the Scene chosen in Awake.
        return scene.GetObj(name);
    }

    public void CloseObj(string name)
    {
        scene.CloseObj(name);
    }

    public void OpenObj(string name)
    {
        scene.OpenObj(name);
    }

    public void OpenImageRaycast(GameObject obj)
    {
        // Switches whether the object's Image receives pointer events, without changing what is
        // shown.
        obj.GetComponent<Image>().raycastTarget = true;
    }

    public void CloseImageRaycast(GameObject obj)
    {
        obj.GetComponent<Image>().raycastTarget = false;
    }
}
