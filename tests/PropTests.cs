/*
 * Loads the Outdoors scene and checks props: right-click removal, steady spinning, growing snow
 * and tags passed to child bushes.
 */
using UnityEngine;
using Xunit;
using static Play;

public class PropTests
{
    [Fact]
    public void RightClickDestroys()
    {
        Load("Outdoors");
        Run("rclick Barrel", "wait 0.02");
        Assert.Null(Obj("Barrel"));
    }

    [Fact]
    public void SimpleRotateTurnsBySpeedPerSecond()
    {
        Load("Outdoors");
        Transform spinner = Obj("Spinner").transform;
        Vector3 before = spinner.forward;
        // Half a second must turn the forward vector 45 degrees, about 90 degrees per second.
        Run("wait 0.5");
        Assert.InRange(Angle(before, spinner.forward), 44.9f, 45.1f);
    }

    [Fact]
    public void SnowStartsNearZeroAndStaysWithinOne()
    {
        Load("Outdoors");
        Material snow = Get<MeshRenderer>("Snowman").materials[0];
        float start = snow.GetFloat("_SnowAmount");
        Assert.InRange(start, 0f, 0.01f);
        // After 3 s the snow amount must rise by at least 0.1 and never exceed 1.
        Run("wait 3");
        Assert.InRange(snow.GetFloat("_SnowAmount"), start + 0.1f, 1f);
    }

    [Fact]
    public void MakeChildTagGivesChildrenItsTag()
    {
        Load("Outdoors");
        Assert.Equal(new[] { "Harvestable", "Harvestable" }, new[] { Obj("Bush1").tag, Obj("Bush2").tag });
    }
}
