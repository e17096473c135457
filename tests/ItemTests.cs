/*
 * Checks item play in the Outdoors scene: harvesting by clicks, picking drops up into inventory
 * slots, equipping slots with number keys, crafting an axe, and the damage the equipped axe adds.
 * Each test loads the scene anew, drives it with Play's command strings and then asserts on
 * objects found by name or clone name. The 0.7 s waits let a click pass the attack cooldown, and
 * the short waits let a frame run before the checks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class ItemTests
{
    [Fact]
    public void ClicksWithinReachHarvestAndDropItems()
    {
        Load("Outdoors");
        // The second click falls in the attack cooldown and does nothing: three hits of 3 fell it.
        Run("set Tree ItemSource ChanceToDrop 1", "click Tree", "click Tree", "wait 0.7", "click Tree", "wait 0.7");
        // Only two clicks have counted so far, so the tree still stands; the HitEffect clone shows
        // that a hit landed.
        Assert.NotNull(Obj("Tree"));
        Assert.NotNull(Obj("HitEffect(Clone)"));
        // The third counted hit fells the tree. With ChanceToDrop set to 1 it leaves exactly three
        // logs, resting near height 2.
        Run("click Tree", "wait 0.02");
        Assert.Null(Obj("Tree"));
        GameObject[] logs = Clones("Log");
        Assert.Equal(3, logs.Length);
        Assert.All(logs, log => Assert.InRange(log.transform.position.y, 1.9f, 2.1f));

        // The rock takes rock damage 1 only at a threshold of 1, and only within 5 units.
        Run("set Rock ItemSource DamThresh 2", "click Rock", "wait 0.7", "click Rock", "wait 0.7", "click Rock", "wait 0.7");
        Assert.NotNull(Obj("Rock"));
        // Damage is now allowed, yet three more clicks still leave the rock, so it is out of reach
        // from this position. The direct TakeDamage call of 3 then removes it.
        Run("set Rock ItemSource DamThresh 1", "set Player Transform position 0,1,-4", "wait 0.1");
        Run("click Rock", "wait 0.7", "click Rock", "wait 0.7", "click Rock", "wait 0.7");
        Assert.NotNull(Obj("Rock"));
        Run("call Rock ItemSource TakeDamage 3", "wait 0.02");
        Assert.Null(Obj("Rock"));
        Assert.InRange(Clones("Stone").Length, 1, 2);
        // Two seconds is long enough for the HitEffect clones to be gone.
        Run("wait 2");
        Assert.Null(Obj("HitEffect(Clone)"));
    }

    [Fact]
    public void PickupFillsTheFirstFreeSlotOrItsStack()
    {
        Load("Outdoors");
        var inventory = Get<Inventory>("Player");
        Run("set Player Transform position 0,1,-4", "wait 0.1", "click Log", "set Player Transform position 0,1,0", "wait 0.1");
        Assert.Equal(0, inventory.contents[0]);
        Run("click Log", "wait 0.02");
        // The log picked up from the origin fills slot 0 as item 1 with count 1. Its icon clone
        // becomes the slot's last child.
        Assert.Equal((1, 1, "1"), (inventory.contents[0], inventory.amountPerSlot[0], inventory.SlotNums[0].text));
        Assert.Equal("LogIcon(Clone)", inventory.slots[0].transform.Cast<Transform>().Last().name);
        // A second log stacks in slot 0, and the stone, item 2, takes slot 1. With StackLimit 1, a
        // further stone cannot join that stack and goes to slot 2.
        Run("click Stone", "click Log", "wait 0.02");
        Assert.Equal((1, 2, "2"), (inventory.contents[0], inventory.amountPerSlot[0], inventory.SlotNums[0].text));
        Assert.Equal((2, 1), (inventory.contents[1], inventory.amountPerSlot[1]));
        Run("set Stone ResourcePickup StackLimit 1", "click Stone", "wait 0.02");
        Assert.Equal((2, 1), (inventory.contents[2], inventory.amountPerSlot[2]));
    }

    [Fact]
    public void NumberKeysEquipAndHighlightOneSlot()
    {
        Load("Outdoors");
        var inventory = Get<Inventory>("Player");
        // After each key from Alpha1 to Alpha8, only the matching slot is equipped and tinted (red
        // below 1).
        for (int key = 1; key <= 8; key++)
        {
            Run($"key Alpha{key}");
            for (int i = 0; i < 8; i++)
            {
                Assert.Equal(i == key - 1, inventory.slots[i].GetComponent<Slot>().IsEquipped);
                Assert.Equal(i == key - 1, inventory.slots[i].GetComponent<Image>().color.r < 1);
            }
        }
    }

    [Fact]
    public void CraftingSpendsAWholeRecipeNearTheStation()
    {
        Load("Outdoors");
        var inventory = Get<Inventory>("Player");
        // A log alone crafts nothing, and a full set also fails from z = 8. Only from the origin
        // are both slots spent and the axe placed at (0, 2, 1).
        Run("click Log", "call AxeRecipe craftingReciepe Craft", "wait 0.02");
        Assert.Equal(1, inventory.amountPerSlot[0]);
        Run("click Stone", "set Player Transform position 0,1,8", "wait 0.1", "call AxeRecipe craftingReciepe Craft", "wait 0.02");
        Assert.Equal(new[] { 1, 1 }, inventory.amountPerSlot[..2]);
        Assert.Null(Obj("Axe(Clone)"));
        Run("set Player Transform position 0,1,0", "wait 0.1", "call AxeRecipe craftingReciepe Craft");
        Assert.Equal(new[] { 0, 0 }, inventory.amountPerSlot[..2]);
        Vector3 axe = Obj("Axe(Clone)").transform.position;
        Assert.Equal((0f, 2f, 1f), (axe.x, axe.y, axe.z));
    }

    [Fact]
    public void EquippedAxeRaisesTreeDamageWhileItSwings()
    {
        Load("Outdoors");
        // While it swings, the axe lifts tree damage from 3 to 9 and its model is the hand's only
        // child. One hit fells the tree, and after half a second both are back.
        Run("click Log", "click Stone", "call AxeRecipe craftingReciepe Craft", "wait 1", "click Axe(Clone)", "wait 0.7", "key Alpha3", "click Tree");
        Assert.Equal(9f, PlayerStats.PlayerTreeDamage);
        Assert.Equal("AxeModel(Clone)", Obj("Hand").transform.Cast<Transform>().Single().name);
        Run("wait 0.02");
        Assert.Null(Obj("Tree"));
        Run("wait 0.5");
        Assert.Equal(3f, PlayerStats.PlayerTreeDamage);
        Assert.Empty(Obj("Hand").transform);
    }
}
