using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The first-play object: its button stores First and restarts the level scene, which then
/// loads the level.
/// </summary>
public class FirstPanel : MonoBehaviour
{
    public void OnBtn()
    {
        PlayerPrefs.SetInt("First", 0);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
