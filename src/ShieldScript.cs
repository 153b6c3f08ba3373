using UnityEngine;

public class ShieldScript : MonoBehaviour
{
    SpriteRenderer sr;
    Player player;
    GameObject playerGO;

    // Start is called before the first frame update
    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        player = GetComponentInParent<Player>();
        playerGO = player.gameObject;
        sr.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void setShield(bool shield)
    {
        // A call made before Start has run is ignored.
        if (sr != null)
        {
            sr.enabled = shield;
        }
    }
}
