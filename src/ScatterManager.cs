using UnityEngine;

/// <summary>
/// Places copies of a prefab at random vertices of MeshGenerator's terrain, under its ScatterParent.
/// </summary>
public class ScatterManager : MonoBehaviour
{
    /// <summary>
    /// Tries amount random vertices; AboveWater keeps only those over the water level and UnderWater
    /// only those below it, so a sample that does not fit is skipped. With both false any vertex
    /// takes a copy.
    /// </summary>
    public void ScatterObjects(GameObject obj, float amount, bool AboveWater, bool UnderWater)
    {
        MeshGenerator MG = FindObjectOfType<MeshGenerator>();
        Vector3[] vertices = MG.GetComponent<MeshFilter>().mesh.vertices;
        for (int i = 0; i < amount; i++)
        {
            Vector3 spot = vertices[Random.Range(0, vertices.Length)];
            if ((AboveWater && spot.y <= MG.WaterLevel) || (UnderWater && spot.y >= MG.WaterLevel))
            {
                continue;
            }
            Instantiate(obj, MG.ScatterParent, false).transform.position = MG.transform.TransformPoint(spot);
        }
    }
}
