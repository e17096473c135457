/*
 * Puts this object into the player's inventory when clicked within 3 units, filling slots in
 * order.
 */
using UnityEngine;

public class ResourcePickup : MonoBehaviour
{
    Inventory inventory;
    public GameObject ItemButton;
    public int ItemID;
    public int StackLimit = 10;
    Transform player;

    void Start()
    {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
        player = inventory.transform;
    }

    void OnMouseDown()
    {
        if (Vector3.Distance(player.position, transform.position) <= 3f)
        {
            // The first slot that is either empty or a matching stack under StackLimit wins. With
            // slot 0 empty and slot 1 holding 4 of this ID, the item starts a new stack in slot 0.
            // If no slot qualifies, the object stays in the world.
            for (int i = 0; i < inventory.slots.Length; i++)
            {
                if (inventory.IsFull[i] == false && inventory.contents[i] == 0)
                {
                    inventory.contents[i] = ItemID;
                    inventory.amountPerSlot[i]++;
                    // Only a new stack gets an item button under the slot.
                    Instantiate(ItemButton, inventory.slots[i].transform, false);
                    inventory.IsFull[i] = true;
                    Destroy(gameObject);
                    break;
                }
                else if (inventory.IsFull[i] && inventory.contents[i] == ItemID && inventory.amountPerSlot[i] < StackLimit)
                {
                    inventory.contents[i] = ItemID;
                    Destroy(gameObject);
                    inventory.amountPerSlot[i]++;
                    break;
                }
            }
        }
    }
}
