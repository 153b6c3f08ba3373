/*
 * Keeps a nullable score for each player id 1 to 4, where null means not yet in a game. At Start
 * it survives scene loads and moves on to the next scene in the build order.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Wrapper : MonoBehaviour {

	public int? player1Score { get; set; }
	public int? player2Score { get; set; }
	public int? player3Score { get; set; }
	public int? player4Score { get; set; }

	// Use this for initialization
	private void Start () {
		DontDestroyOnLoad(gameObject);
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}

	public void AddScore(int playerId) {
		// The first AddScore only sets a null score to 0, and later calls count up. For example,
		// null becomes 0, then 1. Ids outside 1 to 4 are ignored.
		if (playerId == 1) {
			if (player1Score == null)
				player1Score = 0;
			else
				player1Score++;
		}
		else if (playerId == 2) {
			if (player2Score == null)
				player2Score = 0;
			else
				player2Score++;
		} else if (playerId == 3) {
			if (player3Score == null)
				player3Score = 0;
			else
				player3Score++;
		} else if (playerId == 4) {
			if (player4Score == null)
				player4Score = 0;
			else
				player4Score++;
		}
	}
}
