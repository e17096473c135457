using UnityEngine;

/// <summary>
/// Walks the player's Rigidbody from the Horizontal and Vertical axes, relative to where the player
/// faces. While IsUnderwater (in water or on a ladder) gravity is off and the Jump axis moves the
/// player up.
/// </summary>
public class FirstPersonMovement : MonoBehaviour
{
    public float speed = 5f;
    public float swimSpeed = 3f;
    public bool IsUnderwater;

    // Read by AnimControl.
    public float inputX, inputY;

    Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    void FixedUpdate()
    {
        inputX = Input.GetAxis("Horizontal");
        inputY = Input.GetAxis("Vertical");

        Vector3 move = (transform.right * inputX + transform.forward * inputY) * speed;
        rb.useGravity = !IsUnderwater;
        // Walking keeps the fall speed; swimming and climbing rise with Jump.
        move.y = IsUnderwater ? Input.GetAxis("Jump") * swimSpeed : rb.velocity.y;
        rb.velocity = move;
    }
}
