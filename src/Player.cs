using UnityEngine;

/// <summary>
/// Carries one item and uses it on Fire1. Past 5.2 units from the object named "Boss", where items
/// splash too, the player has fallen into the water and is destroyed.
/// </summary>
[RequireComponent(typeof(PlayerInput))]
public class Player : MonoBehaviour {

	private PowerUpBase item;
	private PlayerInput input;
	private GameObject boss;

	public bool isVeryStrongCanPushLikeABlokeFromEssex;
	public bool canMakeBossPlayLike1D;

	private void Start() {
		input = GetComponent<PlayerInput>();
		boss = GameObject.Find("Boss");
	}

	private void Update() {
		if (item != null && input.GetButtonDown("Fire1")) {
			item.Trigger();
		}

		if (Vector2.Distance(boss.transform.position, transform.position) > 5.2) {
			Destroy(gameObject);
		}
	}

	public PowerUpBase getItem() {
		return item;
	}

	public void setItem(PowerUpBase item) {
		this.item = item;
	}

	public void setShield(bool shield) {
		GetComponentInChildren<ShieldScript>().setShield(shield);
	}
}
