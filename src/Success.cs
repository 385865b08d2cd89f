using UnityEngine;
using UnityEngine.UI;

public class Success : MonoBehaviour
{
    public GameUrlGrounp game;

    GameUrl gameUrl;

    public Image image;

    private int num;

    private void OnEnable()
    {
        // The integer overload excludes the max, giving 0 to Count-1. An empty games list makes
        // the index below throw.
        num = Random.Range(0, game.games.Count);
        gameUrl = game.games[num];
        // A new game is picked each time the screen is enabled.
        image.sprite = gameUrl.sprite;
    }

    public void OnBtn()
    {
        Application.OpenURL(gameUrl.url);
    }
}
