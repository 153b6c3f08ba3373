using UnityEngine;

public class StopAt : MonoBehaviour
{
    public float speed;
    private Rigidbody2D body;

    // Start is called before the first frame update
    void Start()
    {
        body = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Snaps any motion slower than speed to zero, leaving objects at rest untouched.
        if (body.velocity.magnitude == 0)
            return;

        if (body.velocity.magnitude < speed)
        {
            body.velocity = Vector2.zero;
        }
    }
}
