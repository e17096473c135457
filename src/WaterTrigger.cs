/*
 * Sets IsUnderwater on any FirstPersonMovement entering this trigger and clears it on exit;
 * colliders without that component are ignored.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour
{
    private void OnTriggerEnter(Collider other) {
        if (other.GetComponent<FirstPersonMovement>()) {
            other.GetComponent<FirstPersonMovement>().IsUnderwater = true;
        }
    }

    private void OnTriggerExit(Collider other) {
        if (other.GetComponent<FirstPersonMovement>()) {
            other.GetComponent<FirstPersonMovement>().IsUnderwater = false;
        }
    }
}
