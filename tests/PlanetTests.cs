/*
 * Checks planet building and its motion. Decide builds the mesh, water, skybox and scattered
 * objects with set counts, a second roll and Clear replace them, the tide moves the water between
 * its limits with the crate afloat, and the sun turns at its rolled speed.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PlanetTests
{
    [Fact]
    public void DecideBuildsThePlanetAndClearRemovesIt()
    {
        Load("Outdoors");
        var decider = Get<Decider>("Decider");
        MeshGenerator mg = decider.MG;
        Run("call Decider Decider Decide");
        Assert.Equal(251 * 251, mg.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.True(mg.Water.activeSelf);
        Assert.InRange(mg.WaterLevel, 6f, 10f);
        Assert.Contains(RenderSettings.skybox, decider.Atmospheric);
        Transform[] scatter = mg.ScatterParent.Cast<Transform>().ToArray();
        // Scatter children whose clone name matches one of the given prefab names.
        Transform[] Named(params string[] names) => scatter.Where(t => names.Any(n => t.name == n + "(Clone)")).ToArray();
        Assert.InRange(Named("Tree").Length, 1, 20);
        // Land objects sit above the water level and underwater plants below it.
        Assert.All(Named("Tree", "SpecialTree", "Rock", "Shrub"), t => Assert.True(t.localPosition.y > mg.WaterLevel));
        Assert.All(Named("UnderwaterPlant"), t => Assert.True(t.localPosition.y < mg.WaterLevel));
        Assert.Equal(new[] { 8, 10, 4, 2 }, new[] { "Iron", "Coal", "Titan", "Explodium" }.Select(n => Named(n).Length));

        // A Rocky planet rolled straight after the Lush one keeps none of its water or atmosphere.
        Run("set Decider Decider planetType Rocky", "call Decider Decider Decide");
        Assert.False(mg.Water.activeSelf);
        Assert.False(mg.IsUsingTides);
        Assert.Contains(RenderSettings.skybox, decider.NoAtmos);
        Run("call Decider Decider Clear", "wait 0.02");
        Assert.Empty(mg.ScatterParent);
        // The type is still Rocky, so no underwater plants appear. Each ore count is six times its
        // count at the default size, as in 8 × 6 = 48.
        Run("set Decider Decider Size 1500", "call Decider Decider Decide");
        scatter = mg.ScatterParent.Cast<Transform>().ToArray();
        Assert.Equal(1501 * 1501, mg.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.Equal(new[] { 120, 18, 60, 90, 0 }, new[] { "Tree", "SpecialTree", "Rock", "Shrub", "UnderwaterPlant" }.Select(n => Named(n).Length));
        Assert.Equal(new[] { 48, 60, 24, 12 }, new[] { "Iron", "Coal", "Titan", "Explodium" }.Select(n => Named(n).Length));
    }

    [Fact]
    public void WaterFollowsTheTideAndTheCrateFloatsOnIt()
    {
        Load("Outdoors");
        var mg = Get<MeshGenerator>("Planet");
        Transform crate = Obj("Crate").transform, water = mg.Water.transform;
        Run("wait 8");
        Assert.InRange(crate.position.y - water.position.y, -0.2f, 0.2f);
        // The 140 samples span 14 s at speed 0.5. They must reach near 3 and 9, the tide limits,
        // while the crate stays within 0.6 of the water.
        Run("set Planet MeshGenerator MinTide 3", "set Planet MeshGenerator MaxTide 9", "set Planet MeshGenerator TidalSpeed 0.5",
            "set Planet MeshGenerator IsUsingTides true", "wait 6");
        float low = 99, high = -99;
        for (int i = 0; i < 140; i++)
        {
            Run("wait 0.1");
            low = Math.Min(low, water.localPosition.y);
            high = Math.Max(high, water.localPosition.y);
            Assert.InRange(crate.position.y - water.position.y, -0.6f, 0.6f);
        }
        Assert.InRange(low, 3f, 3.1f);
        Assert.InRange(high, 8.9f, 9f);
    }

    [Fact]
    public void SunTurnsAtTheRolledSpeed()
    {
        Load("Outdoors");
        var sun = Get<DayNight>("Sun");
        Run("call Decider Decider Decide");
        Assert.InRange(sun.DayNightSpeed, 2f, 6f);
        Vector3 before = sun.transform.forward;
        Run("wait 1");
        // In one second the forward vector turns by about DayNightSpeed.
        Assert.InRange(Angle(before, sun.transform.forward), sun.DayNightSpeed - 0.05f, sun.DayNightSpeed + 0.05f);
    }
}
