using UnityEngine;

/// <summary>
/// One level's panel: its kind of scrolling, its background, the poses of the player character
/// and its objects, found by name among the panel's children.
/// </summary>
public class Scene : MonoBehaviour
{
    public LevelType levelType;
    public GameObject bg;
    public GameObject[] players;

    public GameObject GetBg()
    {
        return bg;
    }

    public void HidePlayer()
    {
        foreach (GameObject player in players)
        {
            player.SetActive(false);
        }
    }

    public GameObject GetObj(string name)
    {
        return Find(transform, name);
    }

    public void OpenObj(string name)
    {
        GetObj(name).SetActive(true);
    }

    public void CloseObj(string name)
    {
        GetObj(name).SetActive(false);
    }

    private GameObject Find(Transform parent, string name)
    {
        foreach (Transform child in parent)
        {
            if (child.name == name)
            {
                return child.gameObject;
            }
            GameObject found = Find(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
