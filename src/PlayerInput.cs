using UnityEngine;

/// <summary>
/// Reads one player's buttons and axes, named "Player&lt;id&gt;_&lt;button&gt;".
/// </summary>
public class PlayerInput : MonoBehaviour {

	public int playerID;

	public int getPlayerId() {
		return playerID;
	}

	public bool GetButtonDown(string button) {
		return Input.GetButtonDown("Player" + playerID + "_" + button);
	}

	public float HAxis() {
		return Input.GetAxis("Player" + playerID + "_Horizontal");
	}

	public float VAxis() {
		return Input.GetAxis("Player" + playerID + "_Vertical");
	}
}
