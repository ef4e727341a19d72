/*
 * Each enable picks a random entry from game.games and shows its sprite, and OnBtn opens that
 * entry's url. The integer Random.Range excludes its upper bound, so 3 entries give index 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Success : MonoBehaviour
{
    public GameUrlGrounp game;
    private GameUrl gameUrl;
    public GameObject succeed;
    public Image image;

    private int num;
    private void OnEnable()
    {
        num = UnityEngine.Random.Range(0, game.games.Count);
        gameUrl = game.games[num];
        image.sprite = gameUrl.sprite;
        if (game.games.Count > 0)
        {
            succeed.SetActive(false);
        }
    }

    public void OnBtn()
    {
        Application.OpenURL(gameUrl.url);
    }
}
