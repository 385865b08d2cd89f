using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts in the saved language (CN, CT, EN, JP, KR, the order of the LanguageData
/// files) or else in the system language. Each file holds one "key=value" a line.
/// </summary>
public class LocalizationManager : Singleton<LocalizationManager>
{
    public LanguageData languageData;
    private Dictionary<string, string> texts = new Dictionary<string, string>();

    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
        Init();
    }

    public void Init()
    {
        texts.Clear();
        foreach (string line in languageData.textAssets[GetLanguage()].text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                texts[line.Substring(0, index)] = line.Substring(index + 1).TrimEnd('\r');
            }
        }
    }

    private int GetLanguage()
    {
        int index = new List<string> { "CN", "CT", "EN", "JP", "KR" }.IndexOf(PlayerPrefs.GetString("Language"));
        if (index >= 0)
        {
            return index;
        }
        switch (Application.systemLanguage)
        {
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.Chinese:
                return 0;
            case SystemLanguage.ChineseTraditional:
                return 1;
            case SystemLanguage.Japanese:
                return 3;
            case SystemLanguage.Korean:
                return 4;
            default:
                return 2;
        }
    }

    public string GetValue(string key)
    {
        string value;
        return texts.TryGetValue(key, out value) ? value : key;
    }
}
