/*
 * On a left click while its slot is equipped and AnimControl's attackCooldown is not negative,
 * swaps this weapon's damage into the selected PlayerStats damage values. It then shows the Axe
 * prefab at the Hand-tagged transform for half a second. A coroutine restores the default values
 * after that same half second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public Slot slot;
    Transform hand;
    public GameObject Axe;
    public float damage;
    float defTreeDam;
    float defRockDam;
    float defEnemyDam;
    AnimControl ac;
    public bool DoTreeDam, DoRockDam, DoEnemyDam;

    void Start() {
        slot = GetComponentInParent<Slot>();
        hand = GameObject.FindGameObjectWithTag("Hand").transform;
        // The defaults are read once here, so Wait restores whatever PlayerStats held when this
        // weapon started.
        defTreeDam = PlayerStats.PlayerTreeDamage;
        defRockDam = PlayerStats.PlayerRockDamage;
        defEnemyDam = PlayerStats.PlayerEnemyDamage;
        ac = FindObjectOfType<AnimControl>();
    }

    // Update is called once per frame
    void Update() {
        if (Input.GetMouseButtonDown(0) && ac.attackCooldown >= 0f) {
            if (slot.IsEquipped) {
                Attack();
            }
        }
    }
    public void Attack() {

        // Only the damage kinds whose flags are set are overridden, and Wait restores the same
        // set.
        if (DoRockDam) {
            PlayerStats.PlayerRockDamage = damage;
        }
        if (DoTreeDam) {
            PlayerStats.PlayerTreeDamage = damage;
        }
        if (DoEnemyDam) {
            PlayerStats.PlayerEnemyDamage = damage;
        }
        GameObject inst = Instantiate(Axe, hand.localPosition, hand.localRotation);
        inst.transform.parent = hand;
        // Parenting first and then zeroing the local pose snaps the instance exactly onto the
        // hand.
        inst.transform.localPosition = Vector3.zero;
        inst.transform.localRotation = Quaternion.identity;
        inst.transform.localScale = hand.localScale;
        // The visual and the damage override both last 0.5 seconds.
        Destroy(inst, .5f);
        StartCoroutine(Wait());
        

    }
    IEnumerator Wait() {
        yield return new WaitForSeconds(.5f);
        if (DoRockDam) {
            PlayerStats.PlayerRockDamage = defRockDam;
        }
        if (DoTreeDam) {
            PlayerStats.PlayerTreeDamage = defTreeDam;
        }
        if (DoEnemyDam) {
            PlayerStats.PlayerEnemyDamage = defEnemyDam;
        }
    }
}
