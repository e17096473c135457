/*
 * Picks ore counts by map size and hands four ore prefabs to the scene's ScatterManager. Start
 * caches that manager, so Begin has to run after Start. Begin maps the size to an index in each
 * distribution array and calls ScatterObjects once per ore, titan first and explodium last.
 */
using UnityEngine;

public class OreScatterer : MonoBehaviour
{
    public GameObject Titan;
    public GameObject Coal;
    public GameObject Iron;
    public GameObject Explodium;

    public int[] IronDistributions;
    public int[] CoalDistributions;
    public int[] TitanDistributions;
    public int[] ExplodiumDistribs;

    public float IronDistrib, CoalDistrib, TitanDistrib, ExplodiumDistrib;

    ScatterManager SM;

    // Start is called before the first frame update
    void Start()
    {
        SM = FindObjectOfType<ScatterManager>();

    }

    /// <summary>
    /// Only sizes of exactly 250, 500, 750, 1000 and 1500 select index 0 to 4, so each array needs
    /// five entries; any other size keeps the previous counts, which start at the Inspector values.
    /// </summary>
    public void Begin(float Size)
    {
        if (Size == 250)
        {
            IronDistrib = IronDistributions[0];
            CoalDistrib = CoalDistributions[0];
            TitanDistrib = TitanDistributions[0];
            ExplodiumDistrib = ExplodiumDistribs[0];
        }
        if (Size == 500)
        {
            IronDistrib = IronDistributions[1];
            CoalDistrib = CoalDistributions[1];
            TitanDistrib = TitanDistributions[1];
            ExplodiumDistrib = ExplodiumDistribs[1];
        }
        if (Size == 750)
        {
            IronDistrib = IronDistributions[2];
            CoalDistrib = CoalDistributions[2];
            TitanDistrib = TitanDistributions[2];
            ExplodiumDistrib = ExplodiumDistribs[2];
        }
        if (Size == 1000)
        {
            IronDistrib = IronDistributions[3];
            CoalDistrib = CoalDistributions[3];
            TitanDistrib = TitanDistributions[3];
            ExplodiumDistrib = ExplodiumDistribs[3];
        }
        if (Size == 1500)
        {
            IronDistrib = IronDistributions[4];
            CoalDistrib = CoalDistributions[4];
            TitanDistrib = TitanDistributions[4];
            ExplodiumDistrib = ExplodiumDistribs[4];
        }

        // Ints from the arrays are passed on as floats, so 40 in IronDistributions arrives as
        // 40.0.
        SM.ScatterObjects(Titan, TitanDistrib, false, false);
        SM.ScatterObjects(Coal, CoalDistrib, false, false);
        SM.ScatterObjects(Iron, IronDistrib, false, false);
        SM.ScatterObjects(Explodium, ExplodiumDistrib, false, false);
    }
}
