using UnityEngine;

/// <summary>
/// Turns the sun about its x axis by DayNightSpeed degrees a second; Decider rolls the speed.
/// </summary>
public class DayNight : MonoBehaviour
{
    public float DayNightSpeed;

    void Update()
    {
        transform.Rotate(Vector3.right * DayNightSpeed * Time.deltaTime);
    }
}
