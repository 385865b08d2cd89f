using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the newest instance to wake, so a newly loaded scene's
/// manager takes over from the one of the scene before.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    protected virtual void Awake()
    {
        Instance = (T)this;
    }
}
