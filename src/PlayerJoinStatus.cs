/*
 * Tracks one player's join state and shows it in this object's Text. The Text's starting content
 * is kept as a prefix. Fire1 moves the player from absent to joined. Fire2 steps back one state
 * unless input is locked for loading. Every change after the first raises onStatusChanged with the
 * matching StatusEvent.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(PlayerInput))]
public class PlayerJoinStatus : MonoBehaviour {

	private Status status;
	private Text text;
	private string prefix;
	private PlayerInput input;
	private bool initialized;

	public bool disableInputForLoading;


	public delegate void OnStatusChanged(StatusEvent status);

	public event OnStatusChanged onStatusChanged;

	public enum Status {
		ABSENT, JOINED, READY
	}

	public enum StatusEvent
	{
		JOINED, LEFT, READIED, UNREADIED
	}

	// Use this for initialization
	void Awake () {
		input = GetComponent<PlayerInput>();
	}

	private void Start() {
		text = GetComponent<Text>();
		// The scene text becomes the prefix, so a label reading "Player 1" shows as "Player 1
		// Joined" after joining.
		prefix = text.text;

		// This first call only sets the text, because initialized is still false and no event is
		// raised.
		setStatus(Status.ABSENT);
	}

	void Update () {
		// Status values are ordered ABSENT, JOINED, READY, so adding or subtracting one moves
		// exactly one state.
		var currIntVal = (int) status;
		if (input.GetButtonDown("Fire1"))
		{
			if (currIntVal < (int) Status.JOINED) {
				currIntVal++;
				setStatus((Status) currIntVal);
			}
		}
		else if (input.GetButtonDown("Fire2"))
		{
			if (!disableInputForLoading)
			{
				if (currIntVal > (int)Status.ABSENT)
				{
					currIntVal--;
					setStatus((Status)currIntVal);
				}
			}
		}
	}


	public bool isJoined() {
		return status.Equals(Status.JOINED);
	}

	public int getPlayerId() {
		return input.getPlayerId();
	}

	public bool GetPressedStart() {
		// Only joined players can trigger the countdown with Submit.
		return isJoined() && input.GetButtonDown("Submit");
	}

	private void setStatus(Status status) {
		var oldStatus = this.status;
		this.status = status;

		var statusText = getStatusText(status);
		text.text = prefix + " " + statusText;

		if (initialized) {
			// Landing on JOINED from ABSENT gives JOINED, while landing on it from READY gives
			// UNREADIED.
			var up = (int) status > (int) oldStatus;
			var statusEvent = StatusEvent.JOINED;
			switch (status) {
					case Status.ABSENT:
						statusEvent = StatusEvent.LEFT;
						break;
					case Status.JOINED:
						if (up)
							statusEvent = StatusEvent.JOINED;
						else
							statusEvent = StatusEvent.UNREADIED;
						break;
					case Status.READY:
						statusEvent = StatusEvent.READIED;
						break;
			}

			onStatusChanged(statusEvent);
		} else {
			initialized = true;
		}
	}

	private string getStatusText(Status status) {
		switch (status)
		{
			case Status.ABSENT:
				return "Press to join";
			case Status.JOINED:
				return "Joined";
			case Status.READY:
				return "Ready";
			default:
				return "Found no status for " + status;
		}
	}
}
