/*
 * Raises OnHit once for each enemy that touches the weapon's trigger. Enemies are tracked while
 * they overlap, and one is reported again only after it leaves and comes back.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeaponHit : MonoBehaviour
{
    public delegate void CollisionEnemy(Enemy enemy);
    public event CollisionEnemy OnHit;

    private List<Enemy> enemiesCollided;

    void Start()
    {
        enemiesCollided = new List<Enemy>();
    }

    void OnTriggerEnter(Collider collider)
    {
        // Enter is routed through Stay so the first contact frame counts.
        OnTriggerStay(collider);
    }


    void OnTriggerStay(Collider collider)
    {
        Enemy enemy = collider.GetComponent<Enemy>();

        // The list turns repeated Stay calls for the same enemy into no-ops.
        if (!enemy || enemiesCollided.Contains(enemy)) return;

        enemiesCollided.Add(enemy);

        // There is no null check, so OnHit needs a subscriber before any contact.
        OnHit(enemy);
    }

    void OnTriggerExit(Collider collider)
    {
        Enemy enemy = collider.GetComponent<Enemy>();

        if (!enemy || !enemiesCollided.Contains(enemy)) return;

        enemiesCollided.Remove(enemy);
    }
}
