using UnityEngine;

public class JumpTest : MonoBehaviour
{
    public float jumpStrength;
    public float rotationSpeed;
    Rigidbody2D rb;
    public Vector3 jumpDirection;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            // The body stays out of the physics simulation until Fire1 is pressed.
            rb.simulated = true;
        }
        if (Input.GetButton("Horizontal"))
        {
            // The axis value, from -1 to 1, times rotationSpeed is the spin rate in degrees per second.
            rb.angularVelocity = Input.GetAxis("Horizontal") * rotationSpeed;
        }
        if (Input.GetButtonDown("Jump"))
        {
            rb.AddForce(transform.up * jumpStrength);
        }
    }
}
