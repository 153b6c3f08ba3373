using UnityEngine;

public class PickUpSpawner : MonoBehaviour
{
    public bool pickupSpawned;
    public GameObject pickup;
    /// <summary>
    /// Starts at zero, so the reset below runs on the first frame.
    /// </summary>
    float timeToSpawn;
    // Start is called before the first frame update
    void Start()
    {
        SpawnPickup();
    }

    void Update()
    {
        // The countdown runs only while no free pickup exists. Picking one up clears
        // pickupSpawned.
        if (!pickupSpawned)
        {
            timeToSpawn -= Time.deltaTime;

            if (timeToSpawn <= 0)
            {
                SpawnPickup();
            }
        }

        if (timeToSpawn <= 0)
        {
            // The int overload excludes the max, so the delay is 5 to 9 whole seconds.
            timeToSpawn = Random.Range(5, 10);
        }
    }

    public void SpawnPickup()
    {
        pickup = Instantiate((GameObject)Resources.Load("Prefabs/PickUpBase"), transform.position, transform.rotation); // Spawn object, prefab, position relative to spawner and rotation unchanging.

        pickup.GetComponent<PowerUpBase>().setSpawner(this);

        // Gives types 0 to 10, since the max is excluded.
        pickup.GetComponent<PowerUpBase>().setItemType(Random.Range(0, 11));
        //Randomly selects a power from 0-10.
        pickup = null;



        pickupSpawned = true;
    }
	
}
