/*
 * Finds the object named PlayGameButton at Start and makes its click load the scene named Game.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuManager : MonoBehaviour
{
    private Button playGameButton;
    // Start is called before the first frame update
    void Start()
    {
        playGameButton = GameObject.Find("PlayGameButton").GetComponent<Button>();
        playGameButton.onClick.AddListener(PlayGame);
    }


    void PlayGame()
    {
        SceneManager.LoadScene("Game");
    }
}
