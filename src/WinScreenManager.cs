/*
 * Shows the winner on the end screen using scores held by the Wrapper on the GameWrapper object.
 * Any player's horizontal axis selects one of two buttons, and any player's Fire1 presses it.
 * Either button sets clicked, which slides the Players object off to the right. After 2 seconds
 * the scene changes: Play Again resets the scores that are present to zero and loads Game. Main
 * Menu clears all scores to null and loads MainMenu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;

public class WinScreenManager : MonoBehaviour
{
    private Wrapper _app;

    private Button btnPlayAgain;
    private Button btnMainMenu;

    private Button selectedButton;
    private GameObject players;

    private bool clicked;

    void Start()
    {
        _app = GameObject.Find("GameWrapper").GetComponent<Wrapper>();
        Text text = GameObject.Find("Text").GetComponent<Text>();
        players = GameObject.Find("Players");

        // A null score compares as false, so absent players are skipped. Players are checked in
        // order 1 to 4, and only the first with 5 or more points is announced.
        if (_app.player1Score > 4)
        {
            text.text = "Monkey 1 wins!";
            GameObject.Find("Player1").GetComponent<SpriteRenderer>().enabled = true;
        }
        else if (_app.player2Score > 4)
        {
            text.text = "Monkey 2 wins!";
            GameObject.Find("Player2").GetComponent<SpriteRenderer>().enabled = true;
        }
        else if (_app.player3Score > 4)
        {
            text.text = "Monkey 3 wins!";
            GameObject.Find("Player3").GetComponent<SpriteRenderer>().enabled = true;
        }
        else if (_app.player4Score > 4)
        {
            text.text = "Monkey 4 wins!";
            GameObject.Find("Player4").GetComponent<SpriteRenderer>().enabled = true;
        }


        btnPlayAgain = GameObject.Find("PlayAgainButton").GetComponent<Button>();
        btnPlayAgain.onClick.AddListener(PlayAgainIe);
        btnMainMenu = GameObject.Find("MainMenuButton").GetComponent<Button>();
        btnMainMenu.onClick.AddListener(MainMenuIe);
    }

    public void PlayAgainIe()
    {
        StartCoroutine(PlayAgain());
    }

    public void MainMenuIe()
    {
        StartCoroutine(MainMenu());
    }

    void Update()
    {
        //Selects the button to be pressed.
        if (Input.GetAxis("Player1_Horizontal") < 0 || Input.GetAxis("Player2_Horizontal") < 0 ||
            Input.GetAxis("Player3_Horizontal") < 0 || Input.GetAxis("Player4_Horizontal") < 0)
        {
            // The selection persists after the stick is released, so Fire1 can press it later.
            btnPlayAgain.Select();
            selectedButton = btnPlayAgain;
        }
        else if (Input.GetAxis("Player1_Horizontal") > 0 || Input.GetAxis("Player2_Horizontal") > 0 ||
                 Input.GetAxis("Player3_Horizontal") > 0 || Input.GetAxis("Player4_Horizontal") > 0)
        {
            btnMainMenu.Select();
            selectedButton = btnMainMenu;
        }
        //If one of the inputs is pressed, it sends the corresponding button to be pressed.
        if (selectedButton != null && !clicked)
        {
            // Fire1 from any player presses the chosen button, but only once one has been picked
            // and nothing has been clicked yet.
            if (Input.GetButtonDown("Player1_Fire1") || Input.GetButtonDown("Player2_Fire1") ||
                Input.GetButtonDown("Player3_Fire1") || Input.GetButtonDown("Player4_Fire1"))
            {
                // Invoke runs the same listener as a mouse click. The coroutine sets clicked
                // before its first yield, so later presses are ignored.
                selectedButton.onClick.Invoke();
            }
        }
        //Moves the monkeys off the screen.
        if (clicked == true)
        {
            // At 6 units per second, the monkeys move about 12 units before the scene loads 2
            // seconds later.
            players.transform.Translate(Vector3.right * Time.deltaTime * 6);
        }
    }

    public IEnumerator PlayAgain()
    {
        clicked = true;
        // Only scores that are present are reset, so absent players stay null and still count as
        // absent.
        if (_app.player1Score != null)
            _app.player1Score = 0;
        if (_app.player2Score != null)
            _app.player2Score = 0;
        if (_app.player3Score != null)
            _app.player3Score = 0;
        if (_app.player4Score != null)
            _app.player4Score = 0;
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Game");
    }

    public IEnumerator MainMenu()
    {
        clicked = true;
        // Nulling all scores means the next game's AddScore calls start every player fresh at 0.
        _app.player1Score = null;
        _app.player2Score = null;
        _app.player3Score = null;
        _app.player4Score = null;
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("MainMenu");
    }
}
