/*
 * Gives a clickable world object health that drops under the player's attacks, plays a hit effect,
 * and spawns item drops when the health runs out. A click within 5 units, while AnimControl's
 * cooldown is at or below zero, starts a short coroutine that subtracts each enabled damage type.
 * TakeDamage lets other code apply damage directly, with no threshold check.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSource : MonoBehaviour
{
    public float health;
    float currentHealth;

    public GameObject DamageEffect;

    public GameObject[] DefDrops;
    public GameObject[] ChanceDrops;
    public float ChanceToDrop;

    Transform Player;
    AnimControl AC;

    public bool TakeRockDamage;
    public bool TakeTreeDamage;
    public bool TakeEnemyDamage;

    /// <summary>
    /// Minimum damage value a type must reach before it counts against this source.
    /// </summary>
    public float DamThresh;

    private void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player").transform;
        AC = Player.GetComponent<AnimControl>();
        currentHealth = health;
    }

    private void OnMouseDown()
    {
        if (Vector3.Distance(transform.position, Player.position) <= 5f && AC.attackCooldown <= 0)
        {
            StartCoroutine(waitFrame());
           
        }
    }

    IEnumerator waitFrame()
    {
        // WaitForSeconds resumes on a later frame, so the damage lands after the click's frame
        // rather than inside OnMouseDown.
        yield return new WaitForSeconds(0.0001f);
            // The flags add up: a source marked for both tree and rock damage, with DamThresh 1
            // and the values set in Inventory, loses 3 plus 1 per hit.
            if (TakeEnemyDamage && PlayerStats.PlayerEnemyDamage >= DamThresh)
        {
            currentHealth -= PlayerStats.PlayerEnemyDamage;
            Debug.Log($"Current Health: {currentHealth} || Damage Taken: {PlayerStats.PlayerEnemyDamage}");
        }

        if (TakeTreeDamage && PlayerStats.PlayerTreeDamage >= DamThresh)
        {
            currentHealth -= PlayerStats.PlayerTreeDamage;
            Debug.Log($"Current Health: {currentHealth} || Damage Taken: {PlayerStats.PlayerTreeDamage}");
        }

        if (TakeRockDamage && PlayerStats.PlayerRockDamage >= DamThresh)
        {
            currentHealth -= PlayerStats.PlayerRockDamage;
            Debug.Log($"Current Health: {currentHealth} || Damage Taken: {PlayerStats.PlayerRockDamage}");
        }

        // The effect spawns on every qualifying click, even when no damage type passed its
        // threshold, and is removed after 2 seconds.
        Destroy(Instantiate(DamageEffect, transform.position, transform.rotation), 2f);

        if (currentHealth <= 0)
        {
            Die();
        }
    }

    public void TakeDamage(float damage)
    {
        currentHealth -= damage;
        Destroy(Instantiate(DamageEffect, transform.position, transform.rotation), 2f);
        Debug.Log($"{damage} {gameObject.name}");
        if (currentHealth <= 0)
        {
            Die();
        }
    }

    void Die()
    {
        // Destroy takes effect at the end of the frame, so the drops below can still read this
        // transform.
        Destroy(gameObject);
        if (DefDrops.Length != 0)
        {
            for (int i = 0; i < DefDrops.Length; i++)
            {
                GameObject obj = Instantiate(DefDrops[i], new Vector3(transform.position.x, transform.position.y+2, transform.position.z), transform.rotation);
                obj.GetComponent<Rigidbody>().AddTorque(Random.insideUnitSphere * 5);
            }
        }

        if (ChanceDrops.Length != 0)
        {
            for (int i = 0; i < ChanceDrops.Length; i++)
            {
                // An item drops when the roll is under ChanceToDrop, so 0.8 gives about an 80
                // percent drop rate for each item.
                if (Random.value < ChanceToDrop)
                {
                    GameObject obj = Instantiate(ChanceDrops[i], new Vector3(transform.position.x, transform.position.y + 2, transform.position.z), transform.rotation);
                    obj.GetComponent<Rigidbody>().AddTorque(Random.insideUnitSphere * 5);
                }
            }
        }
    }
}
