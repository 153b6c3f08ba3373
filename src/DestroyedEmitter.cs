using UnityEngine;

/// <summary>
/// Tells its listeners when its object is destroyed.
/// </summary>
public class DestroyedEmitter : MonoBehaviour {

	public delegate void OnDestroyEvents(GameObject gameObject);

	public event OnDestroyEvents onDestroyEvents;

	private void OnDestroy() {
		if (onDestroyEvents != null)
			onDestroyEvents(gameObject);
	}
}
