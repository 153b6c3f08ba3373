/*
 * Spawns the Resources prefab PlayerPrefab at this object's position at Start and gives it player
 * id 1.
 */
using UnityEngine;
public class Spawner : MonoBehaviour
{
    // Start is called before the first frame update
    int playerID = 1;
    void Start()
    {
        SpawnPlayer(playerID);
    }

    public void SpawnPlayer(int ID)
    {
        GameObject player = Instantiate((GameObject)Resources.Load("Prefabs/PlayerPrefab"));
        player.GetComponent<PlayerInput>().playerID = ID;
        player.transform.position = gameObject.transform.position;
    }
}
