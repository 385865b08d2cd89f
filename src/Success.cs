/*
 * Each time this object is enabled it shows the sprite of a randomly chosen entry from the
 * assigned group, and the button opens that same entry's url.
 */
using UnityEngine;
using UnityEngine.UI;

public class Success : MonoBehaviour
{
    public GameUrlGrounp game;

    GameUrl gameUrl;

    public Image image;

    private void OnEnable()
    {
        gameUrl = game.games[Random.Range(0, game.games.Count)];
        image.sprite = gameUrl.sprite;
    }

    public void OnBtn()
    {
        Application.OpenURL(gameUrl.url);
    }
}
