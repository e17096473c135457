/*
 * In built players only, forces a 1920 by 1080 resolution, swaps every WaterPlane-tagged renderer
 * to the BadWater material when WaterPref is 1, and turns the post-process volume on only when
 * PPref is nonzero.
 */
using UnityEngine;

public class LoadWaterSettings : MonoBehaviour
{
    public UnityEngine.Rendering.PostProcessing.PostProcessVolume PP;
    public Material GoodWater, BadWater;

    void Start()
    {
        if (!Application.isEditor)
        {
            Screen.SetResolution(1920, 1080, Screen.fullScreen);
            GameObject[] waterPlanes = GameObject.FindGameObjectsWithTag("WaterPlane");
            if (PlayerPrefs.GetInt("WaterPref", 0) == 1)
            {
                
                for (int i = 0; i < waterPlanes.Length; i++)
                {
                    waterPlanes[i].GetComponent<Renderer>().material = BadWater;
                }
            }
            PP.enabled = System.Convert.ToBoolean(PlayerPrefs.GetInt("PPref", 0));
        }
    }
}
