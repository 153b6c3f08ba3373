/*
 * Drives a Rigidbody2D from this player's input axes every frame. Control is suspended during
 * knockback, which decays the pushed speed to zero over its duration. A short immunity window
 * blocks a new knockback right after one starts.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(PlayerInput))]
public class PlayerMovement : MonoBehaviour {

	public float speed;

	private Vector2 dir;
	private float dirMag;

	private Rigidbody2D body;
	private PlayerInput input;

	//Whether the player is knocked back
	private Coroutine currentKnockbackEffect;
	
	//Whether the player control is lost, but the player can still move due to inertia
	private bool stunned;
	private bool knockbackImmune;



	private void Start() {
		dir = new Vector2();
		body = GetComponent<Rigidbody2D>();
		input = GetComponent<PlayerInput>();
	}

	private void Update() {
		dir.Set(input.HAxis(), input.VAxis());
		dir.Normalize();

		// Raw input magnitude is clamped to 1, so a full diagonal (1, 1) with magnitude 1.41 moves
		// no faster than a straight push.
		dirMag = Mathf.Clamp01(new Vector2(input.HAxis(), input.VAxis()).magnitude);

		ApplyMovement();
	}

	private void ApplyMovement() {
		// While stunned, input does not overwrite the knockback velocity.
		if (!stunned) {
			body.velocity = dir * dirMag * speed;
		}
	}

	public float getDirectionMagnitude() {
		return dirMag;
	}

	public Vector2 getDirection() {
		return dir;
	}

	public float getHorizontalDirection() {
		var hAxis = input.HAxis();
		// Returns -1, 0 or 1.
		return hAxis != 0 ? Mathf.Sign(hAxis) : 0;
	}

	public void ApplyKnockback(Vector2 velocity, float duration) {
		if (knockbackImmune)
			return;

		// A running knockback is replaced, so only one coroutine decays the velocity.
		if (currentKnockbackEffect != null)
			StopCoroutine(currentKnockbackEffect);
		currentKnockbackEffect = StartCoroutine(Knockback(velocity, duration));
	}

	public void SetStunned(bool stunned) {
		this.stunned = stunned;
	}
	private IEnumerator Knockback(Vector2 velocity, float duration) {
		StartCoroutine(KnockbackImmunity());
		SetStunned(true);

		var origDuration = duration;
		var origMagnitude = (velocity + body.velocity).magnitude;
		var magnitude = origMagnitude;
		var dir = velocity.normalized;
		while (duration > 0) {
			duration -= Time.deltaTime;
			// Speed falls linearly to zero; a push of (5, 0) from rest for 1 second is at 2.5
			// halfway.
			magnitude = Mathf.Lerp(0, origMagnitude, duration / origDuration);
			body.velocity = dir * magnitude;
			yield return null;
		}
		body.velocity.Set(0, 0);

		currentKnockbackEffect = null;
		SetStunned(false);
	}

	private IEnumerator KnockbackImmunity() {
		knockbackImmune = true;
		yield return new WaitForSeconds(0.25f);
		knockbackImmune = false;
	}
}
