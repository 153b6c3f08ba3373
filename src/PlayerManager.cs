/*
 * Spawns a prefab for each joined player id at the matching spawn point and tracks the spawned
 * objects. When one player is left, that player scores and onAllPlayersDestroyed is raised. When
 * none are left and no winner was declared, the Game scene reloads.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerManager : MonoBehaviour {
	
	private Spawns spawns;
	private List<int> players;
	private List<GameObject> playerObjects;

	public List<GameObject> playerPrefabs;
	public OnAllPlayersDestroyed onAllPlayersDestroyed;

	public bool isDebug = true;

	private bool notLoadingScene = true; 

	private void Start() {
		playerObjects = new List<GameObject>();
		spawns = GetComponent<Spawns>();
		players = getJoinedPlayers();
		spawnPlayers();
	}

	private List<int> getJoinedPlayers() {
		var wrapper = FindObjectOfType<Wrapper>();
		if (wrapper != null) {
			// Without a Wrapper, debug mode plays with player 1 alone.
			return wrapper.GetComponent<Players>().getPlayers();
		} else if (isDebug) {
			return new List<int> { 1 };
		} else
			throw new UnityException("Missing wrapper, can't get players");
	}

	private void spawnPlayers() {
		// Ids are 1-based: id 2 uses playerPrefabs[1] and the second spawn child.
		foreach (var i in players) {
			var playerObject = Instantiate(
				playerPrefabs[i-1],
				spawns.get(i).position,
				new Quaternion()
			);
			playerObject.GetComponent<PlayerInput>().playerID = i;
			playerObject.GetComponent<DestroyedEmitter>().onDestroyEvents +=  playerDestroyed;
			
			playerObjects.Add(playerObject);
		}
	}

	public delegate void OnAllPlayersDestroyed();

	private void playerDestroyed(GameObject go) {
		playerObjects.Remove(go);

		// In a one-player debug game the count goes from 1 to 0, so no one scores and the scene
		// reloads.
		if (playerObjects.Count == 1) {
			var playerId = playerObjects[0].GetComponent<PlayerInput>().playerID;
			var wrapper = FindObjectOfType<Wrapper>();
			if (wrapper != null)
				wrapper.AddScore(playerId);
			notLoadingScene = false;
			onAllPlayersDestroyed();
		} else if (playerObjects.Count == 0 && notLoadingScene) {
			SceneManager.LoadScene("Game");
		}
	}

	public bool isDestroyed(GameObject gameObject) {
		// Unity's overloaded == reports a destroyed object as null, while ReferenceEquals still
		// sees the managed reference.
		return gameObject == null && !ReferenceEquals(gameObject, null);
	}
}
