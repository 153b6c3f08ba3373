/*
 * Sets up a game start from players joining. It subscribes to every PlayerJoinStatus present at
 * Start and counts joined and ready players from their events. While anyone is joined it shows a
 * start prompt. The prompt's text doubles as the state flag that Update checks. A Submit press
 * starts a countdown coroutine that locks leave input, counts down, then hands the joined ids and
 * zeroed scores to the persistent Wrapper and loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStartManager : MonoBehaviour {

	private PlayerJoinStatus[] playerStatus;
	private int playersJoined;
	private int playersReady;

	private Coroutine countdownRoutine;
	public Text countdownLabel;
	public Text pressToStartLabel;
	private string pressToStartText;
	public int countdownLength = 3;


	// Use this for initialization
	private void Start () {
		// Only status components that exist at Start are found, so any added later are neither
		// counted nor checked for start presses.
		playerStatus = FindObjectsOfType<PlayerJoinStatus>();

		foreach (var status in playerStatus) {
			status.onStatusChanged += playerStatusChanged;
		}

		countdownLabel.text = string.Empty;
		// The label's scene text is cached as the prompt and then cleared, so an empty label means
		// the start state is not active.
		pressToStartText = pressToStartLabel.text;
		pressToStartLabel.text = string.Empty;
	}

	public void playerStatusChanged(PlayerJoinStatus.StatusEvent sEvent) {
		switch (sEvent) {
			case PlayerJoinStatus.StatusEvent.LEFT:
				playersJoined--;
				break;
			case PlayerJoinStatus.StatusEvent.JOINED:
				playersJoined++;
				break;
			case PlayerJoinStatus.StatusEvent.READIED:
				playersReady++;
				break;
			case PlayerJoinStatus.StatusEvent.UNREADIED:
				playersReady--;
				break;
			default:
				break;
		}

		// Each count must stay within 0 to 4, otherwise an exception is thrown.
		if (playersJoined < 0 || playersJoined > 4 || playersReady < 0 || playersReady > 4)
			throw new UnityException("You fucked up the leave-join logic");
		// Any event with at least one player joined re-shows the prompt unless a countdown is
		// running; dropping to zero cancels the countdown.
		if (playersJoined >= 1)
			startGameState();
        else
            abort();
	}

	public void Update() {
		if (isInStartGameState()) {
			if (Input.GetButtonDown("Submit")) {
				// startCountdown clears the prompt, so from the next frame Update no longer
				// accepts presses, and the null check stops a second coroutine.
				startCountdown();
			}
			foreach (var status in playerStatus) {
				if (status.GetPressedStart()) {
					startCountdown();
                }
			}
		}
	}

	private void startCountdown() {
		pressToStartLabel.text = string.Empty;
		if (countdownRoutine == null)
			countdownRoutine = StartCoroutine(StartCountDown());
	}
	private void startGameState() {
		if (countdownRoutine == null)
			pressToStartLabel.text = pressToStartText;
	}
	private void startGame() {
		var wrapper = FindObjectOfType<Wrapper>();
		if (wrapper != null) {
			var players = new System.Collections.Generic.List<int>();
			foreach (var status in playerStatus) {
				if (status.isJoined()) {
					players.Add(status.getPlayerId());
					// AddScore turns a null score into 0, so each joined player starts with a
					// score.
					SetZeroScore(status.getPlayerId());
				}
			}

			wrapper.GetComponent<Players>().setPlayers(players);
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
		} else {
			pressToStartLabel.fontSize = 12;
			pressToStartLabel.text = "You need to start with _app scene. Or else we can't keep state across scenes";
		}
	}

	private void SetZeroScore(int id) {
		var app = FindObjectOfType<Wrapper>();
		app.AddScore(id);
	}

	/// <summary>
	/// Clearing the prompt also stops Update from accepting start presses.
	/// </summary>
	private void abort() {
		if (countdownRoutine != null)
			StopCoroutine(countdownRoutine);
		countdownLabel.text = string.Empty;
		countdownRoutine = null;
		pressToStartLabel.text = string.Empty;
	}

	private IEnumerator StartCountDown() {
		foreach (var status in playerStatus) {
			status.disableInputForLoading = true;
		}

		// With countdownLength 3 the label shows 3, 2 and 1 for one second each, and startGame
		// runs about 3 seconds after the press.
		var seconds = countdownLength;
		while (seconds > 0) {
			countdownLabel.text = seconds + string.Empty;
			yield return new WaitForSeconds(1f);
			seconds--;
		}

		// The handle is cleared before startGame, so startGameState can show the prompt again if
		// the Wrapper is missing.
		countdownRoutine = null;
		countdownLabel.text = string.Empty;

		startGame();
	}

	private bool isInStartGameState() {
		return pressToStartLabel.text != string.Empty;
	}
}
