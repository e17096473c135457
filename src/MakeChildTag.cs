using UnityEngine;

/// <summary>
/// Gives each of its children its own tag on Start.
/// </summary>
public class MakeChildTag : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        foreach (Transform child in transform)
        {
            child.tag = tag;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
