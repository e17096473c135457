/*
 * Destroys its object when right-clicked while the pointer is over its collider.
 */
using UnityEngine;

public class Destroyable : MonoBehaviour
{
    private void OnMouseOver()
    {
        if (Input.GetMouseButtonDown(1))
        {
            Destroy(gameObject);
        }
    }
}
