/*
 * Rolls a planet's traits from its type and pushes them into a MeshGenerator before starting its
 * generation, along with scatter counts, size, tides and a day-night speed. Decide is the entry
 * point: it resets the flags, sets them by type, then runs SetAmounts, Apply and SkyBoxApply in
 * that order. Clear removes scattered objects and resets the traits to an airless state.
 */
using UnityEngine;

public class Decider : MonoBehaviour
{
    public PlanetTypes planetType = PlanetTypes.Lush;

    [Header("Sizes")]
    public int Size;

    [Header("ScatterAmounts")]
    public int[] TreeAmounts;
    public int[] SpecialTreeAmounts;
    public int[] RockAmounts;
    public int[] ShrubAmounts;
    public int[] UnderAmounts;

    [Header("WaterLevel")]
    public Vector2 WaterLevelRange;
    public float WaterLevel;


    [Header("DayNightCycle")]
    public Vector2 DayNightSpeedRange;
    public DayNight DN;



    [Header("Attributes")]
    public float minPlanetSize;

    public bool IsPlanet;
    public bool HasAtmos;
    public bool HasWater;
    public bool IsBreathable;
    public bool IsInhabited;

    public float AtmosChance, WaterChance, BreathableChance, InhabitedChance;

    [Header("Skyboxes")]
    public Material[] Atmospheric;
    public Material[] Thin;
    public Material[] NoAtmos;

    [Header("Applying to MG")]
    public MeshGenerator MG;

    /// <summary>
    /// Random.value lies in 0 to 1, so a req of 0.3 returns true about 30 percent of the time, a
    /// req of 0 or less never does, and a req above 1 always does.
    /// </summary>
    bool Chance(float req)
    {
        if (req > Random.value)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clear sets Size to 0, so a later SetAmounts leaves MG's scatter counts as they are until
    /// Size is set to one of its listed values.
    /// </summary>
    public void Clear()
    {
        foreach (Transform  t in MG.ScatterParent)
        {
            Destroy(t.gameObject);
        }
        Size = 0;
        WaterLevel = 0;
        IsPlanet = HasAtmos = HasWater = IsBreathable = IsInhabited = false;
        MG.IsUsingTides = false;
        RenderSettings.skybox = NoAtmos[Random.Range(0, NoAtmos.Length)];
    }

    /// <summary>
    /// The attribute flags and tides start cleared here, so none carry over from the last planet.
    /// </summary>
    public void Decide()
    {
        IsPlanet = HasAtmos = HasWater = IsBreathable = IsInhabited = MG.IsUsingTides = false;
        // Only watery types reroll WaterLevel; other types keep the old value, but Apply then does
        // not pass it on.
        if (planetType == PlanetTypes.Lush || planetType == PlanetTypes.Exotic || planetType == PlanetTypes.Radiated) {
            HasWater = true;
            WaterLevel = Random.Range(WaterLevelRange.x, WaterLevelRange.y);
        }

        if (planetType == PlanetTypes.Lush || planetType == PlanetTypes.Arid)
        {
            IsInhabited = Chance(InhabitedChance);
            IsBreathable = true;
        }
        
        // Every type but Rocky gets an atmosphere, so Lush and Arid end up with an atmospheric
        // sky, Exotic and Radiated a thin one, and Rocky none.
        if (planetType != PlanetTypes.Rocky)
        {
            IsPlanet = true;
            HasAtmos = true;
        }

        SetAmounts();
        Apply();
        SkyBoxApply();
    }

    void SkyBoxApply()
    {
        if (HasAtmos)
        {
            if (IsBreathable)
            {
                RenderSettings.skybox = Atmospheric[Random.Range(0, Atmospheric.Length)];
            }
            else
            {
                RenderSettings.skybox = Thin[Random.Range(0, Thin.Length)];
            }
        }
        else
        {
            RenderSettings.skybox = NoAtmos[Random.Range(0, NoAtmos.Length)];
        }
    }

    void Apply()
    {
        
        // The cast keeps the underlying number, so both enums must list their members in the same
        // order.
        MG.planetType = (MeshGenerator.PlanetTypes)planetType;
        if (HasWater)
        {
            // Half of watery planets get tides; with WaterLevel 10, MaxTide lands between 13 and
            // 15 and MinTide between 8 and 9.
            if (Chance(0.5f))
            {
                MG.IsUsingTides = true;
                MG.MaxTide = WaterLevel + Random.Range(3f, 5f);
                MG.MinTide = WaterLevel - Random.Range(1f, 2f);
                MG.TidalSpeed = Random.Range(0.3f, 0.9f);
            }
        }
        DN.DayNightSpeed = Random.Range(DayNightSpeedRange.x, DayNightSpeedRange.y);
        if (HasWater)
        {
            MG.WaterLevel = WaterLevel;
        }
        MG.IsInhabited = IsInhabited;
        MG.HasWater = HasWater;
        MG.IsBreathable = IsBreathable;
        MG.HasAtmosphere = HasAtmos;
        MG.zSize = Size;
        MG.xSize = Size;
        MG.BeginGeneration();
    }

    /// <summary>
    /// Only the exact sizes 250, 500, 750, 1000 and 1500 pick index 0 to 4 of each amounts array,
    /// so every array needs five entries; any other Size leaves MG's counts as they were.
    /// </summary>
    void SetAmounts()
    {
        if (Size == 250)
        {
            MG.TreeAmount = TreeAmounts[0];
            MG.SpecialTreeAmount = SpecialTreeAmounts[0];
            MG.RockAmount = RockAmounts[0];
            MG.ShrubAmount = ShrubAmounts[0];
            MG.UnderAmount = UnderAmounts[0];
        }
        if (Size == 500)
        {
            MG.TreeAmount = TreeAmounts[1];
            MG.SpecialTreeAmount = SpecialTreeAmounts[1];
            MG.RockAmount = RockAmounts[1];
            MG.ShrubAmount = ShrubAmounts[1];
            MG.UnderAmount = UnderAmounts[1];
        }
        if (Size == 750)
        {
            MG.TreeAmount = TreeAmounts[2];
            MG.SpecialTreeAmount = SpecialTreeAmounts[2];
            MG.RockAmount = RockAmounts[2];
            MG.ShrubAmount = ShrubAmounts[2];
            MG.UnderAmount = UnderAmounts[2];
        }
        if (Size == 1000)
        {
            MG.TreeAmount = TreeAmounts[3];
            MG.SpecialTreeAmount = SpecialTreeAmounts[3];
            MG.RockAmount = RockAmounts[3];
            MG.ShrubAmount = ShrubAmounts[3];
            MG.UnderAmount = UnderAmounts[3];
        }
        if (Size == 1500)
        {
            MG.TreeAmount = TreeAmounts[4];
            MG.SpecialTreeAmount = SpecialTreeAmounts[4];
            MG.RockAmount = RockAmounts[4];
            MG.ShrubAmount = ShrubAmounts[4];
            MG.UnderAmount = UnderAmounts[4];
        }
    }

    public enum PlanetTypes
    {
        Rocky,
        Lush,
        Arid,
        Exotic,
        Radiated
    }
}
