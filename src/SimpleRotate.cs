using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    public Vector3 speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is in degrees per second on each axis; the deltaTime scaling keeps the rate
        // independent of frame rate.
        transform.Rotate(speed * Time.deltaTime);
    }
}
