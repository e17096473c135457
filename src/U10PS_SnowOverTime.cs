/*
 * Drives the first material's _SnowAmount with a sine wave over time, mapping sine's range of -1
 * to 1 into 0 to 1, so snow cover rises and falls repeatedly at a rate set by speed.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class U10PS_SnowOverTime : MonoBehaviour {

    public float speed = 0.6f;
    MeshRenderer meshRenderer;
    float totalTime;
    // Use this for initialization
    void Start () {
        meshRenderer = gameObject.GetComponent<MeshRenderer>();
        // The phase totalTime * speed starts at 4.71, where sine is about -1, so snow starts near
        // 0; with speed 0.6, totalTime starts at 7.85.
        totalTime = (1.0f / speed) * 4.71f;

    }

    // Update is called once per frame
    void Update () {
        Material[] mat = meshRenderer.materials;
        mat[0].SetFloat("_SnowAmount",  ((Mathf.Sin(totalTime * speed) + 1) / 2.0f));
        totalTime += Time.deltaTime;
        meshRenderer.materials = mat;
    }
}
