/*
 * Pushes a rigidbody up toward the surface of MeshGenerator's water object each physics step,
 * provided that generator had water when Start ran.
 */
using UnityEngine;

public class Floater : MonoBehaviour
{
    public float waterLevel;
    
    public float floatThreshold = 2.0f;
    public float waterDensity = 0.125f;
    public float downForce = 4.0f;


    MeshGenerator mg;
    bool hasWater;
    float forceFactor;
    Vector3 floatForce;

    void Start()
    {
        mg = FindObjectOfType<MeshGenerator>();
        hasWater = mg.HasWater;
    }

    void FixedUpdate()
    {
        waterLevel = mg.Water.transform.position.y;

        // With floatThreshold 2, a body 1 unit above the water gives 0.5; at 2 or more units
        // above, the factor reaches 0 or less and no force is added.
        forceFactor = 1f - ((transform.position.y - waterLevel) / floatThreshold);

        if (hasWater && forceFactor > 0f)
        {
            floatForce = -Physics.gravity * (GetComponent<Rigidbody>().mass) * (forceFactor - GetComponent<Rigidbody>().velocity.y * waterDensity);
            GetComponent<Rigidbody>().AddForceAtPosition(floatForce, transform.position);
        }
    }
}
