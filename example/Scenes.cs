using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's two scenes as Unity's scene files would hold them: objects, components, tags, prefabs
/// and Inspector values.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name must match a scene name passed to SceneManager.LoadScene.
    /// </summary>
    public static void Register()
    {
        SceneManager.AddScene("MainMenu", MainMenu);
        SceneManager.AddScene("Outdoors", Outdoors);
    }

    /// <summary>
    /// The parent is set before localPosition, so the position is relative to the parent, or world
    /// space when the parent is null.
    /// </summary>
    static GameObject Make(string name, Vector3 position, Transform parent = null, string tag = "Untagged")
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = position;
        return g;
    }

    static void Box(GameObject g, Vector3 size, Vector3 center = default, bool trigger = false)
    {
        var box = g.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
    }

    /// <summary>
    /// One new material per name, in the same order as the names.
    /// </summary>
    static Material[] Materials(params string[] names) => System.Array.ConvertAll(names, n => new Material(n));

    static void MainMenu()
    {
        var menu = Make("Menu", Vector3.zero).AddComponent<MenuButtons>();
        menu.MainOBS = Make("Main", Vector3.zero);
        menu.LevelSelectOBS = Make("LevelSelect", Vector3.zero);
        menu.SettingsObs = Make("Settings", Vector3.zero);
        menu.animator = Make("Fader", Vector3.zero).AddComponent<Animator>();
        menu.WaitUntilOut = 0.5f;
    }

    // A solid prefab with a renderer, and optionally a body.
    static GameObject Prefab(string name, Vector3 size, bool body = false)
    {
        // The collider's center is raised by half its height, so the box's bottom sits at the
        // object's origin: a height of 4 gives a center of 2 and a box spanning 0 to 4.
        var g = new GameObject(name);
        g.AddComponent<MeshRenderer>();
        Box(g, size, new Vector3(0, size.y / 2, 0));
        if (body) g.AddComponent<Rigidbody>();
        return g.AsPrefab();
    }

    static GameObject Icon(string name)
    {
        var g = new GameObject(name);
        g.AddComponent<Image>();
        return g.AsPrefab();
    }

    static GameObject Pickup(string name, int id, GameObject icon, int stackLimit)
    {
        var g = Prefab(name, Vector3.one * 0.5f, true);
        var pickup = g.AddComponent<ResourcePickup>();
        pickup.ItemID = id;
        pickup.ItemButton = icon;
        pickup.StackLimit = stackLimit;
        return g;
    }

    static GameObject Source(string name, Vector3 size, float health, bool tree, GameObject hit, GameObject drop, int drops)
    {
        var g = Prefab(name, size);
        var source = g.AddComponent<ItemSource>();
        source.health = health;
        source.TakeTreeDamage = tree;
        source.TakeRockDamage = !tree;
        source.DamThresh = tree ? 2 : 1;
        source.DamageEffect = hit;
        // Holds the drop prefab once per guaranteed drop: drops = 2 gives { drop, drop }, and
        // drops = 0 gives an empty array.
        source.DefDrops = System.Array.ConvertAll(new int[drops], _ => drop);
        source.ChanceDrops = new[] { drop };
        source.ChanceToDrop = 0.5f;
        return g;
    }

    static GameObject Place(GameObject prefab, string name, Vector3 position)
    {
        // Renamed so that lookups by name use the given name rather than "Tree(Clone)". Two
        // objects placed under the same name share that name.
        GameObject g = Object.Instantiate(prefab, position, Quaternion.identity);
        g.name = name;
        return g;
    }

    static void Outdoors()
    {
        // Prefabs.
        GameObject hit = new GameObject("HitEffect").AsPrefab();
        // The item IDs 1 and 2 are the ones the axe recipe below asks for.
        GameObject log = Pickup("Log", 1, Icon("LogIcon"), 10), stone = Pickup("Stone", 2, Icon("StoneIcon"), 10);
        GameObject axeIcon = Icon("AxeIcon");
        var weapon = axeIcon.AddComponent<Weapon>();
        // Components added after Icon returned an asset belong to the prefab and are carried into
        // each copy made from it.
        weapon.Axe = new GameObject("AxeModel").AsPrefab();
        weapon.damage = 9;
        weapon.DoTreeDam = true;
        GameObject axe = Pickup("Axe", 3, axeIcon, 1);
        GameObject tree = Source("Tree", new Vector3(1, 4, 1), 9, true, hit, log, 2);
        GameObject rock = Source("Rock", Vector3.one, 3, false, hit, stone, 1);

        // The ground and the player.
        Box(Make("Ground", new Vector3(0, -0.5f, 0)), new Vector3(20, 1, 20));
        // At y 1, a 2-high box spans y 0 to 2 and rests on the ground. GroundCheck at -0.9 sits
        // just above its bottom.
        GameObject player = Make("Player", new Vector3(0, 1, 0), null, "Player");
        player.AddComponent<Rigidbody>();
        Box(player, new Vector3(1, 2, 1));
        player.AddComponent<FirstPersonMovement>();
        Make("GroundCheck", new Vector3(0, -0.9f, 0), player.transform).AddComponent<GroundCheck>();
        Make("Model", Vector3.zero, player.transform).AddComponent<Animator>();
        Make("Hand", new Vector3(0.4f, 0.6f, 0.5f), player.transform, "Hand");

        var health = player.AddComponent<playerHealth>();
        health.MaxHealth = 100;
        health.HP = Make("HP", Vector3.zero).AddComponent<Text>();
        var anim = player.AddComponent<AnimControl>();
        anim.slider = Make("AttackSlider", Vector3.zero).AddComponent<Slider>();
        var inventory = player.AddComponent<Inventory>();
        GameObject hotbar = Make("Hotbar", Vector3.zero);
        inventory.slots = new GameObject[8];
        for (int i = 0; i < 8; i++)
        {
            // The slots are 60 apart along x: Slot1 is at 0 and Slot8 at 420.
            inventory.slots[i] = Make("Slot" + (i + 1), new Vector3(i * 60, 0, 0), hotbar.transform);
            inventory.slots[i].AddComponent<Image>();
            inventory.slots[i].AddComponent<Slot>();
            Make("Count", Vector3.zero, inventory.slots[i].transform).AddComponent<Text>();
        }

        // The planet: its terrain sits well below the player's ground.
        GameObject planet = Make("Planet", new Vector3(0, -40, 0));
        planet.AddComponent<MeshFilter>();
        planet.AddComponent<MeshRenderer>();
        var mg = planet.AddComponent<MeshGenerator>();
        // The water lies at local y 5 under the planet at -40, so its surface is at world y -35.
        // This matches WaterLevel = 5.
        mg.Water = Make("Water", new Vector3(0, 5, 0), planet.transform, "WaterPlane");
        // The trigger box is 20 high and centered 10 below the water plane, so its top is exactly
        // at the surface.
        Box(mg.Water, new Vector3(4000, 20, 4000), new Vector3(0, -10, 0), true);
        mg.Water.AddComponent<WaterTrigger>();
        var goodWater = new Material("GoodWater");
        mg.Water.AddComponent<MeshRenderer>().material = goodWater;
        mg.HasWater = true;
        mg.WaterLevel = 5;
        mg.ScatterParent = Make("Scatter", Vector3.zero, planet.transform).transform;
        mg.Tree = tree;
        mg.SpecialTree = Source("SpecialTree", new Vector3(1, 6, 1), 15, true, hit, log, 4);
        mg.Rock = rock;
        mg.Shrub = Prefab("Shrub", Vector3.one);
        mg.UnderwaterPlant = Prefab("UnderwaterPlant", Vector3.one);

        GameObject deciderObject = Make("Decider", Vector3.zero);
        var decider = deciderObject.AddComponent<Decider>();
        decider.MG = mg;
        decider.Size = 250;
        // Each amount list holds five entries, like the ore distributions below.
        decider.TreeAmounts = new[] { 20, 40, 60, 80, 120 };
        decider.SpecialTreeAmounts = new[] { 3, 6, 9, 12, 18 };
        decider.RockAmounts = new[] { 10, 20, 30, 40, 60 };
        decider.ShrubAmounts = new[] { 15, 30, 45, 60, 90 };
        decider.UnderAmounts = new[] { 10, 20, 30, 40, 60 };
        decider.WaterLevelRange = new Vector2(6, 10);
        decider.DayNightSpeedRange = new Vector2(2, 6);
        // The chained assignment sets all four chances to 0.5.
        decider.AtmosChance = decider.WaterChance = decider.BreathableChance = decider.InhabitedChance = 0.5f;
        decider.Atmospheric = Materials("Blue", "Dawn");
        decider.Thin = Materials("Haze", "Dust");
        decider.NoAtmos = Materials("Stars", "Void");
        GameObject sun = Make("Sun", Vector3.zero);
        sun.transform.localRotation = Quaternion.Euler(50, -30, 0);
        decider.DN = sun.AddComponent<DayNight>();
        deciderObject.AddComponent<ScatterManager>();
        var ores = deciderObject.AddComponent<OreScatterer>();
        ores.Titan = Prefab("Titan", Vector3.one);
        ores.Coal = Prefab("Coal", Vector3.one);
        ores.Iron = Prefab("Iron", Vector3.one);
        ores.Explodium = Prefab("Explodium", Vector3.one);
        ores.TitanDistributions = new[] { 4, 8, 12, 16, 24 };
        ores.CoalDistributions = new[] { 10, 20, 30, 40, 60 };
        ores.IronDistributions = new[] { 8, 16, 24, 32, 48 };
        ores.ExplodiumDistribs = new[] { 2, 4, 6, 8, 12 };

        // Near the player.
        Place(tree, "Tree", new Vector3(3, 0, 2));
        Place(rock, "Rock", new Vector3(-3, 0, 2));
        Place(log, "Log", new Vector3(1.5f, 0, 1));
        Place(log, "Log", new Vector3(-1.5f, 0, 1));
        Place(stone, "Stone", new Vector3(1.5f, 0, -1));
        Place(stone, "Stone", new Vector3(-1.5f, 0, -1));
        // The tag must equal recipe.reqTag below, "CraftingStation".
        Box(Make("CraftingStation", new Vector3(2, 0, -2), null, "CraftingStation"), Vector3.one, new Vector3(0, 0.5f, 0));
        var recipe = Make("AxeRecipe", Vector3.zero).AddComponent<craftingReciepe>();
        // One log (ItemID 1) and one stone (ItemID 2).
        recipe.Reciepe = new[] { 1, 2 };
        recipe.result = axe;
        recipe.NeedCraftingPlace = true;
        recipe.reqTag = "CraftingStation";

        // Its position is at world y -33, 2 above the water surface at -35.
        GameObject crate = Make("Crate", new Vector3(12, -33, 0));
        Box(crate, Vector3.one);
        crate.AddComponent<Rigidbody>();
        crate.AddComponent<Floater>();
        GameObject ladder = Make("Ladder", new Vector3(-3, 0, -3));
        Box(ladder, new Vector3(1, 4, 0.5f), new Vector3(0, 2, 0));
        ladder.AddComponent<Ladder>();

        GameObject console = Make("Console", new Vector3(0, 0, 2.5f));
        Box(console, Vector3.one, new Vector3(0, 0.5f, 0));
        var button = console.AddComponent<MultiPurposeButton>();
        button.Interactible = true;
        button.TheEvent.AddListener(decider.Decide);
        button.PlayAnim = true;
        // Each anims entry pairs with the triggers entry at the same index.
        button.anims = new[] { console.AddComponent<Animator>() };
        button.triggers = new[] { "Press" };

        var pause = Make("PauseMenu", Vector3.zero).AddComponent<OpenMenu>();
        pause.Menu = Make("PausePanel", Vector3.zero);
        pause.Button = KeyCode.Escape;
        var craft = Make("CraftMenu", Vector3.zero).AddComponent<OpenMenu>();
        craft.Menu = Make("CraftPanel", Vector3.zero);
        craft.Button = KeyCode.Tab;

        var settings = Make("WaterSettings", Vector3.zero).AddComponent<LoadWaterSettings>();
        settings.PP = settings.gameObject.AddComponent<PostProcessVolume>();
        // The same material instance as the water renderer's, not a copy.
        settings.GoodWater = goodWater;
        settings.BadWater = new Material("BadWater");

        Make("Barrel", new Vector3(-4, 0.5f, 4)).AddComponent<Destroyable>();
        Make("Spinner", new Vector3(5, 1, 5)).AddComponent<SimpleRotate>().speed = new Vector3(0, 90, 0);
        GameObject snow = Make("Snowman", new Vector3(-5, 1, 5));
        snow.AddComponent<MeshRenderer>().material = new Material("Snow");
        snow.AddComponent<U10PS_SnowOverTime>();
        GameObject group = Make("Bushes", new Vector3(6, 0, -6), null, "Harvestable");
        Make("Bush1", Vector3.zero, group.transform);
        Make("Bush2", Vector3.right, group.transform);
        group.AddComponent<MakeChildTag>();
    }
}
