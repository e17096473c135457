/*
 * Checks the menus: the main menu switches panels behind its fade and changes scenes or quits, the
 * in-game menus open with their keys and lock each other out, a world button reacts only within
 * reach, and saved graphics preferences pick the water and post-processing.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using Xunit;
using static Play;

public class MenuTests
{
    /// <summary>
    /// The active flags of the main, level-select and settings panels, in that order.
    /// </summary>
    static bool[] Panels(MenuButtons m) => new[] { m.MainOBS.activeSelf, m.LevelSelectOBS.activeSelf, m.SettingsObs.activeSelf };

    [Fact]
    public void MainMenuSwitchesPanelsBehindTheFadeAndChangesScenes()
    {
        Load("MainMenu");
        var menu = Get<MenuButtons>("Menu");
        Assert.Equal(new[] { true, false, false }, Panels(menu));
        // The panel has not changed at 0.4 s and has changed by 0.6 s, so the switch falls in
        // between, with both fade triggers set.
        Run("call Menu MenuButtons TriggerLevel", "wait 0.4");
        Assert.Equal(new[] { true, false, false }, Panels(menu));
        Run("wait 0.2");
        Assert.Equal(new[] { false, true, false }, Panels(menu));
        Assert.Contains("FadeIn", menu.animator.triggers);
        Assert.Contains("FadeOut", menu.animator.triggers);
        Run("call Menu MenuButtons TriggerSettings", "wait 0.6");
        Assert.Equal(new[] { false, false, true }, Panels(menu));
        Run("call Menu MenuButtons TriggerBack", "wait 0.6");
        Assert.Equal(new[] { true, false, false }, Panels(menu));

        // Menu reloads the scene: the old component reads false, and the fresh Menu starts on the
        // main panel.
        Run("call Menu MenuButtons TriggerLevel", "wait 0.6", "call Menu MenuButtons Menu", "wait 0.04");
        Assert.False(menu);
        Assert.Equal(new[] { true, false, false }, Panels(Get<MenuButtons>("Menu")));
        Run("call Menu MenuButtons Play", "wait 0.04");
        Assert.NotNull(Obj("Player"));
        Assert.Null(Obj("Menu"));

        Load("MainMenu");
        Run("call Menu MenuButtons Quit");
        Assert.False(Host.Running);
    }

    [Fact]
    public void InGameMenuOpensWithItsKeyAndLocksTheOthers()
    {
        Load("Outdoors");
        OpenMenu pause = Get<OpenMenu>("PauseMenu"), craft = Get<OpenMenu>("CraftMenu");
        Assert.False(pause.Menu.activeSelf);
        // Escape unlocks and shows the cursor and disables the craft menu, so Tab does nothing.
        // Closing restores both, and Tab then disables the pause menu.
        Run("key Escape");
        Assert.True(pause.Menu.activeSelf);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.True(Cursor.visible);
        Assert.False(craft.enabled);
        Run("key Tab");
        Assert.False(craft.Menu.activeSelf);
        Run("key Escape");
        Assert.False(pause.Menu.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.False(Cursor.visible);
        Assert.True(craft.enabled);
        Run("key Tab");
        Assert.True(craft.Menu.activeSelf);
        Assert.False(pause.enabled);
    }

    [Fact]
    public void WorldButtonRunsItsEventOnlyWithinReach()
    {
        Load("Outdoors");
        var filter = Get<MeshFilter>("Planet");
        var anim = Get<Animator>("Console");
        // From z = -6 the click changes nothing. From the origin it builds a 251 × 251 vertex mesh
        // and sets Press.
        Run("set Player Transform position 0,1,-6", "wait 0.1", "click Console");
        Assert.Null(filter.mesh);
        Assert.Empty(anim.triggers);
        Run("set Player Transform position 0,1,0", "wait 0.1", "click Console");
        Assert.Equal(251 * 251, filter.mesh.vertices.Length);
        Assert.Contains("Press", anim.triggers);
    }

    [Fact]
    public void SavedGraphicsSettingsSwapTheWaterAndTurnOnPostProcessing()
    {
        // The file is deleted in finally, so the later load sees no saved preferences even if an
        // assert fails.
        File.WriteAllText("playerprefs.txt", "WaterPref=1\nPPref=1\n");
        try
        {
            Load("Outdoors");
            Assert.Equal("BadWater", Get<Renderer>("Water").material.name);
            Assert.True(Get<PostProcessVolume>("WaterSettings").enabled);
        }
        finally
        {
            File.Delete("playerprefs.txt");
        }
        Load("Outdoors");
        Assert.Equal("GoodWater", Get<Renderer>("Water").material.name);
        Assert.False(Get<PostProcessVolume>("WaterSettings").enabled);
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
    }
}
