using UnityEngine;

public class SimpleForwardMovement : MonoBehaviour
{
    Rigidbody2D body;

    float speed = 1f;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    // FixedUpdate is called once per physics step
    void FixedUpdate()
    {
        // Adds a constant push along local up every physics step. Needs a Rigidbody2D.
        body.AddForce(transform.up * speed);
    }
}
