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

    // Update is called once per frame
    void Update()
    {
        // Adds a constant push along local up every frame. Needs a Rigidbody2D.
        body.AddForce(transform.up * speed);
    }
}
