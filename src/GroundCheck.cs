using UnityEngine;

/// <summary>
/// Sits at the player's feet and is grounded while a short ray down from it hits the ground.
/// </summary>
public class GroundCheck : MonoBehaviour
{
    public float distance = 0.2f;
    public bool isGrounded;

    void Update()
    {
        isGrounded = Physics.Raycast(transform.position, Vector3.down, distance);
    }
}
