/*
 * Looks up spawn points by 1-based player id, so get(1) returns the first child.
 */
using UnityEngine;

public class Spawns : MonoBehaviour {
    public Transform get(int i) {
        return transform.GetChild(i - 1);
    }
}
