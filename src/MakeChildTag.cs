using UnityEngine;

/// <summary>
/// Start and Update are empty, so the component has no runtime effect.
/// </summary>
public class MakeChildTag : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
