/*
 * Sets the IsUnderwater flag on a FirstPersonMovement body while it is in collision contact with
 * this object, and clears the flag when contact ends.
 */
using UnityEngine;

public class Ladder : MonoBehaviour
{
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.transform.GetComponent<FirstPersonMovement>())
        {
            collision.transform.GetComponent<FirstPersonMovement>().IsUnderwater = true;
        }
    }
    private void OnCollisionExit(Collision collision)
    {
        if (collision.transform.GetComponent<FirstPersonMovement>())
        {
            collision.transform.GetComponent<FirstPersonMovement>().IsUnderwater = false;
        }
    }
}
