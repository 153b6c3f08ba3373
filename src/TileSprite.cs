/*
 * If the Animator starts disabled, it is switched on after a random delay of 0 to 0.5 seconds, so
 * tiles do not animate in sync.
 */
using UnityEngine;

public class TileSprite : MonoBehaviour
{

    Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        StartCoroutine(EnableAnimatorAfterDelay());
    }

    System.Collections.IEnumerator EnableAnimatorAfterDelay()
    {
        yield return new WaitForSeconds(Random.Range(0f, 0.5f));
        anim.enabled = true;
    }

    void FixedUpdate()
    {

    }
}
