using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Ends each round of PlayerManager: the win screen once a player's score is above 4, else the next
/// round.
/// </summary>
[RequireComponent(typeof(PlayerManager))]
public class GameManager : MonoBehaviour {

	private void Start() {
		GetComponent<PlayerManager>().onAllPlayersDestroyed = roundEnded;
	}

	private void roundEnded() {
		var app = FindObjectOfType<Wrapper>();
		if (app.player1Score > 4 || app.player2Score > 4 || app.player3Score > 4 || app.player4Score > 4)
			SceneManager.LoadScene("WinScreen");
		else
			SceneManager.LoadScene("Game");
	}
}
