using UnityEngine;

/// <summary>
/// A hotbar slot; Inventory equips one at a time and Weapon swings only from an equipped slot.
/// </summary>
public class Slot : MonoBehaviour
{
    public bool IsEquipped;
}
