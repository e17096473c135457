/*
 * Holds the player's hotbar as parallel arrays indexed by slot, shows each slot's stack count, and
 * handles keys 1 to 8 for choosing the equipped slot. Start sizes every array to the slots list
 * and sets the player's damage values in PlayerStats. ResourcePickup writes contents,
 * amountPerSlot and IsFull, and Update copies the counts into each slot's Text every frame.
 * Selection is kept on each slot's Slot component and shown by tinting the chosen slot grey and
 * the rest white.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class Inventory : MonoBehaviour
{
    /// <summary>
    /// Slot-indexed flags; IsFull marks a slot that already holds a stack.
    /// </summary>
    public bool[] IsFull;
    public bool[] IsEquipped;
    public GameObject[] slots;


    public Text[] SlotNums;
    /// <summary>
    /// contents holds the item ID in each slot, with 0 meaning empty, and amountPerSlot holds the
    /// stack size of the same slot.
    /// </summary>
    public int[] contents;
    public int[] amountPerSlot;


    // Start is called before the first frame update
    void Start()
    {
        // Start replaces any arrays set in the Inspector, so every slot begins empty with a count
        // of 0 and all arrays match the slots length.
        IsFull = new bool[slots.Length];
        IsEquipped = new bool[slots.Length];
        contents = new int[slots.Length];
        amountPerSlot = new int[slots.Length];
        SlotNums = new Text[slots.Length];
        // Each slot's count label is the first Text found on the slot or its children.
        for (int i = 0; i < SlotNums.Length; i++)
        {
            SlotNums[i] = slots[i].GetComponentInChildren<Text>();
        }

        // ItemSource compares these values against its DamThresh; a source with a threshold of 3
        // takes tree damage 3 and enemy damage 5 but no rock damage.
        PlayerStats.PlayerRockDamage = 1;
        PlayerStats.PlayerTreeDamage = 3;
        PlayerStats.PlayerEnemyDamage = 5;
    }

    // Update is called once per frame
    void Update()
    {
        // Refreshing every frame keeps the labels in step with pickups without any callback from
        // ResourcePickup.
        for (int i = 0; i < SlotNums.Length; i++)
        {
            SlotNums[i].text = amountPerSlot[i].ToString();
        }

        #region Selected Slot Color Managment
        // Each of the eight key blocks equips one slot, clears the flag on the other seven and
        // whitens every other slot; the blocks index slots 0 to 7 directly, so slots must have at
        // least eight entries.
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Color32 takes components in the 0 to 255 range; the selected slot is grey, the rest
            // white.
            slots[0].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            // The eight flags are written with only the chosen one set to true, so exactly one of
            // slots 0 to 7 is equipped after a key press.
            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = true;

            // Whitening runs over the whole slots array, so slots past index 7 also lose any tint,
            // although their Slot flags are not touched.
            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 0) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        // The blocks are separate ifs, so if several number keys go down in the same frame each
        // block runs in turn and the highest key's slot ends up equipped and grey.
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            slots[1].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = true;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped= false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 1) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        // Key 3 selects slot index 2; each key selects the slot one below its number.
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            slots[2].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = true;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 2) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            slots[3].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = true;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 3) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            slots[4].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = true;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 4) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            slots[5].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = true;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 5) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha7))
        {
            slots[6].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = false;
            slots[6].GetComponent<Slot>().IsEquipped = true;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 6) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            // Key 8 selects index 7, the highest slot these blocks index.
            slots[7].GetComponent<Image>().color = new Color32(200, 200, 200, 255);

            slots[7].GetComponent<Slot>().IsEquipped = true;
            slots[6].GetComponent<Slot>().IsEquipped = false;
            slots[5].GetComponent<Slot>().IsEquipped = false;
            slots[1].GetComponent<Slot>().IsEquipped = false;
            slots[2].GetComponent<Slot>().IsEquipped = false;
            slots[3].GetComponent<Slot>().IsEquipped = false;
            slots[4].GetComponent<Slot>().IsEquipped = false;
            slots[0].GetComponent<Slot>().IsEquipped = false;

            for (int i = 0; i < slots.Length; i++)
            {
                if (i != 7) slots[i].GetComponent<Image>().color = Color.white;
            }
        }
        #endregion
    }
}
