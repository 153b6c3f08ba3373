/*
 * Holds the list of joined player ids so it can be passed between scenes.
 */
using System.Collections.Generic;
using UnityEngine;

/*
 * Holds information between scenes
 */
public class Players : MonoBehaviour
{
	public List<int> players;

	public void setPlayers(List<int> players) {
		this.players = players;
	}

	public List<int> getPlayers() {
		return players;
	}
}
