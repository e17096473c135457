/*
 * Crafts result in front of the Player-tagged object when the inventory holds every recipe entry.
 * Crafting can optionally require a station with reqTag within 3 units. Each entry takes one unit
 * from the first slot whose item id matches and whose count is positive. A snapshot of the counts
 * is restored if any entry is missing.
 */
using UnityEngine;

public class craftingReciepe : MonoBehaviour
{
    Inventory inventory;
    Transform player;
    [Header("Reciepe")]
    public int[] Reciepe;
    public GameObject result;
    public bool NeedCraftingPlace;
    public string reqTag;
    // Start is called before the first frame update
    void Start() {
        inventory = GameObject.FindGameObjectWithTag("Player").GetComponent<Inventory>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    public void Craft() {
        if (NeedCraftingPlace) {
            // The loop keeps only the nearest station distance. With no tagged stations, minDist
            // stays 1000 and nothing is crafted.
            GameObject[] stations = GameObject.FindGameObjectsWithTag(reqTag);
            float minDist = 1000f;
            foreach (GameObject station in stations) {
                float dist = Vector3.Distance(player.position, station.transform.position);
                if (dist < minDist) {
                    minDist = dist;
                }
            }
            if (minDist <= 3f) {
                // The snapshot lets a partial match be undone.
                int[] before = (int[])inventory.amountPerSlot.Clone();
                int itemsFound = 0;
                // Repeated ids each consume one unit. For {2,2} with 2 units of id 2 in one slot,
                // both match and the slot drops to 0. With only 1 unit, itemsFound is 1 and the
                // counts are restored. An empty recipe matches at once and always crafts.
                for (int i = 0; i < Reciepe.Length; i++) {
                    int item = Reciepe[i];
                    bool gotItem = false;
                    for (int j = 0; j < inventory.contents.Length; j++) {
                        if (inventory.contents[j] == item) {
                            if (inventory.amountPerSlot[j] > 0) {
                                inventory.amountPerSlot[j]--;
                                Debug.Log(inventory.amountPerSlot[j]);
                                gotItem = true;
                                break;
                            }
                        }
                    }
                    if (gotItem) {
                        itemsFound++;
                    }
                }
                // Units are removed as entries match, so an incomplete recipe puts them back.
                if (itemsFound == Reciepe.Length) {
                    Complete();
                }
                else {
                    before.CopyTo(inventory.amountPerSlot, 0);
                }
            }
        }
        else {
            // Same matching and rollback as the station branch, but with no distance check.
            int[] before = (int[])inventory.amountPerSlot.Clone();
            int itemsFound = 0;
            for (int i = 0; i < Reciepe.Length; i++) {
                int item = Reciepe[i];
                bool gotItem = false;
                for (int j = 0; j < inventory.contents.Length; j++) {
                    if (inventory.contents[j] == item) {
                        if (inventory.amountPerSlot[j] > 0) {
                            inventory.amountPerSlot[j]--;
                            Debug.Log(inventory.amountPerSlot[j]);
                            gotItem = true;
                            break;
                        }
                    }
                }
                if (gotItem) {
                    itemsFound++;
                }
            }
            if (itemsFound == Reciepe.Length) {
                Complete();
            }
            else {
                before.CopyTo(inventory.amountPerSlot, 0);
            }
        }
    }
    public void Complete() {
        // Spawns one unit ahead of and one unit above the player, in world-aligned rotation.
        Vector3 spot = player.position + player.forward + Vector3.up;
        Instantiate(result, spot, Quaternion.identity);
    }
}
