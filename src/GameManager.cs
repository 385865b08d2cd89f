/*
 * A singleton that lives across scenes and holds the player's progress, sound setting and chosen
 * tip language. Awake runs Init, which reads the saved values, picks one language's tip group and
 * sends the game to the start scene. UIGameManager.Awake gives it the level canvas and text, which
 * Update and Share then use. The ad, store and sound helpers pass calls on to AdmobInterface,
 * Application and SoundManager, and Reset runs Init again along with the other managers' Init.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GameManager : Singleton<GameManager>
{
    [HideInInspector]
    public int multiple = 1;
    public int maxPage;
    public int currenMaxLevel;
    public int sound;
    public TipDataAll tipDataAll;
    public LevelIconGrounp _levelIconGrounp;
    [HideInInspector]
    public TipDataGrounp _TipDataGrounp;
    public GameObject quan;
    public Transform canvas;
    public Text text;
    private const string storeUrl = "https://www.taptap.com/app/YOUR_APP_ID";

    protected override void Awake()
    {
        base.Awake();
        Init();
    }
    public void Init()
    {
        // Init reads the saved unlocked maximum, which is 1 when nothing is saved, then chooses
        // the tip language and loads the start scene with its start panel open, so Reset also
        // returns the player to the start scene.
        currenMaxLevel = PlayerPrefs.GetInt("TZScurrentMaxLevel", 1);

        LoadLanguage();

        maxPage = 4;
        PlayerPrefs.SetString("OpenPanel", "StartPanel");
        SceneManager.LoadScene("StartGame");
        sound = PlayerPrefs.GetInt("Sound", 1);
    }

    public void LoadLanguage()
    {
        // A saved code takes priority over the system language. A saved code other than the five
        // listed leaves _TipDataGrounp unchanged, which is null on the first call.
        if (PlayerPrefs.HasKey("Language"))
        {
            switch (PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    _TipDataGrounp = tipDataAll.tipDataAll[0];
                    break;

                case "CT":
                    _TipDataGrounp = tipDataAll.tipDataAll[1];
                    break;

                case "EN":
                    _TipDataGrounp = tipDataAll.tipDataAll[2];
                    break;

                case "JP":
                    _TipDataGrounp = tipDataAll.tipDataAll[3];
                    break;

                case "KR":
                    _TipDataGrounp = tipDataAll.tipDataAll[4];
                    break;

            }
            return;
        }
        else
        {

            // Simplified or generic Chinese system languages use index 0; Traditional uses index 1,
            // as the saved codes CN and CT do.
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.Chinese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
                return;
            }
            if (Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
                return;
            }
            if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
                return;
            }
            if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
                return;
            }
            // Any other system language, English included, gets index 2, the same entry as the
            // saved code EN.
            _TipDataGrounp = tipDataAll.tipDataAll[2];
            return;
        }

    }
    /// <summary>
    /// Copies the store address to the clipboard and shows it on the level text.
    /// </summary>
    public void Share()
    {
        GUIUtility.systemCopyBuffer = storeUrl;
        text.text = storeUrl;
        text.gameObject.SetActive(true);
    }

    //显示视频
    public void ShowAdsVedio(System.Action mback, System.Action player = null)
    {
        AdmobInterface.instance.ShowRewardVideo(mback);
    }


    /// <summary>
    /// 展示插屏广告
    /// </summary>
    public void ShowAdsCa()
    {
        AdmobInterface.instance.ShowInterstitialIE();
    }



    /// <summary>
    /// 显示评论
    /// </summary>
    public void Comment()
    {
        Application.OpenURL(storeUrl);
    }

    /// <summary>
    /// 声音开关
    /// </summary>
    public void OnSoundBtn()
    {
        // Toggles between 1 (on) and 0 (muted) and saves the choice under the Sound key that Init
        // reads back. StartPanel.ChangeIcon reads sound after calling this.
        this.sound = sound == 0 ? 1 : 0;
        if (sound == 0)
        {
            Singleton<SoundManager>.Instance.MuteAudio();
            PlayerPrefs.SetInt("Sound", 0);
        }
        else
        {
            Singleton<SoundManager>.Instance.ListenAudio();
            PlayerPrefs.SetInt("Sound", 1);
        }
    }

    public void Next()
    {
        // Raises the unlocked maximum by one and saves it, capped at 24: 23 becomes 24, and at 24
        // nothing changes. UIGameManager.GameCompelete calls it the first time a level is
        // completed.
        if (currenMaxLevel < 24)
        {
            currenMaxLevel++;
            PlayerPrefs.SetInt("TZScurrentMaxLevel", currenMaxLevel);
        }
    }

    public void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // On every left-button release, a marker is spawned under the canvas that
            // UIGameManager assigned, then placed at the pointer's world position with z set to 0.
            GameObject game = Instantiate(quan, canvas , false);
            game.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);
        }
    }

    /// <summary>
    /// 获取提示
    /// </summary>
    /// <param name="level">那一关</param>
    /// <param name="num">哪一条</param>
    /// <returns></returns>
    public string GetTip(int level, int num)
    {
        // Uses the first record whose Level matches and returns null when none does. A num outside
        // tipContent makes the list indexer throw.
        foreach (TipData tipData in _TipDataGrounp.tipDatas)
        {
            if (tipData.Level == level)
            {
                return tipData.tipContent[num];
            }
        }
        return null;
    }


    public void Reset()
    {
        // Init reloads the start scene first; the other managers then run their own Init.
        Init();
        Singleton<AchievementManager>.Instance.Init();
        Singleton<ItemManager>.Instance.Init();
        Singleton<LocalizationManager>.Instance.Init();
    }

}
