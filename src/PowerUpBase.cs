using UnityEngine;

/// <summary>
/// A carried item: ItemType 8 and above is a shield, below 8 a rock. A player uses it through
/// Trigger.
/// </summary>
public class PowerUpBase : MonoBehaviour
{
    public PickUpSpawner parent;
    public Player playerPickingUp;
    public int ItemType;
    public bool pickedUp = false;
    bool throwed = false;
    Rigidbody2D body;
    SpriteRenderer sr;
    GameObject boss;

    float throwVelocity = 10f;
    float throwKnockbackForce = 5f;
    float throwKnockbackDuration = 1f;

    GameObject splash;
    float splashtime = 0.5f;
    bool splashed = false;
    
    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
        boss = GameObject.Find("Boss");

        // With types 0-10 from the spawner, 3 of 11 spawns are shields.
        if (ItemType >= 8)
        {
            sr.sprite = Resources.Load<Sprite>("Sheild");
            sr.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            sr.color = Color.black;
        }
        else
        {
            sr.sprite = Resources.Load<Sprite>("tinyrock");
            sr.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
        }

        splash = Resources.Load("Prefabs/splash_prefab") as GameObject;
    }

    void FixedUpdate()
    {
        //When thrown, moves until velocity is 0 then stops, resets pickedup.
        if (throwed) {
            // Only an exact zero ends a throw. Until then, the carry and distance checks below are
            // skipped.
            if (body.velocity.magnitude == 0) {
                throwed = false;
                playerPickingUp = null;
                pickedUp = false;
            } else {
                return;
            }
        }
        //Destroy if player doesn't exist
        if (pickedUp) {
            // A destroyed carrier reads as null here, so the item is removed with it.
            if (playerPickingUp == null) {
                Destroy(gameObject);
            } else {
                Vector3 rockOffset = Vector3.zero;
                // Rocks sit offset from the carrier, while shields stay centred.
                if (ItemType < 8)
                    rockOffset = new Vector3(0.2f, 0.3f, 0);
                transform.position = playerPickingUp.transform.position + rockOffset;
            }
        }

        // Past 5.2 units from the object named "Boss", the item splashes once. The splash is
        // parented to it and goes first, and the item lingers 0.1 s longer.
        if (!splashed && Vector2.Distance(boss.transform.position, gameObject.transform.position) > 5.2)
        {
            splashed = true;
            var splashObject = Instantiate(splash, transform.position, Quaternion.identity, transform);
            Destroy(splashObject, splashtime);
            Destroy(gameObject, splashtime + 0.1f);
        }

    }
	
    void OnTriggerEnter2D(Collider2D col) {
        //Get PickUps
        if (col.tag != "Player") {
            return;
        }

        if (throwed) {
            // The thrower is never knocked back by their own rock.
            if (col.GetComponent<Player>() != playerPickingUp) {
                var dir = (Vector2)(col.transform.position - transform.position);
                col.GetComponent<PlayerMovement>().ApplyKnockback(dir.normalized * throwKnockbackForce, throwKnockbackDuration);
            }
            return;
        }

        // Only a free item can be taken, and only by an empty-handed player. The first pickup
        // clears pickupSpawned, which restarts the spawner's timer, and the item leaves its spawner.
        if (playerPickingUp == null) {
            var player = col.GetComponent<Player>();
            if (player.getItem() == null) {
                player.setItem(this);
                playerPickingUp = player;
                if (parent != null)
                    parent.pickupSpawned = false;
                parent = null;
                pickedUp = true;
            }
        }

    }

    public void Trigger() {
        //If it's a shield, it runs the shield effect and destroys itself.
        if (ItemType > 7) {
            ShieldEffect();
        } else { //otherwise it is a rock and gets thrown.
		    Throw();
        }    
        playerPickingUp.setItem(null);
        // A thrown rock must survive to fly, while a shield is used up at once. Call only while
        // carried.
        if (!throwed)
            Destroy(gameObject);
	}


    void Throw() {
        throwed = true;
        Vector2 dir = playerPickingUp.GetComponent<PlayerMovement>().getDirection();
        GetComponent<Rigidbody2D>().velocity = dir * throwVelocity;
    }

    void ShieldEffect() {
        playerPickingUp.setShield(true);
        //turn on shield for the player.
    }

    void PushEffect() {
        playerPickingUp.isVeryStrongCanPushLikeABlokeFromEssex = true;
    }

    void ShootEffect() {
    }

    void BossEffect() {
        playerPickingUp.canMakeBossPlayLike1D = true;
    }

    void TargetEffect() {
    }

    public PickUpSpawner getSpawner() {
        return parent;
    }
    
    public void setSpawner(PickUpSpawner spawner) {
        parent = spawner;
    }

    public int getItemType() {
        return ItemType;
    }

    public void setItemType (int i) {
        ItemType = i;
    }
}
