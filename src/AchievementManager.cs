using UnityEngine;

/// <summary>
/// Which achievements the player holds: UIGameManager.ChangeIsNew stores each as PlayerPrefs
/// name = 1.
/// </summary>
public class AchievementManager : Singleton<AchievementManager>
{
    protected override void Awake()
    {
        base.Awake();
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Achievements are read from PlayerPrefs on each query, so there is nothing to load.
    /// </summary>
    public void Init()
    {
    }

    public bool ContainsAchievement(string name)
    {
        return PlayerPrefs.GetInt(name, 0) == 1;
    }
}
