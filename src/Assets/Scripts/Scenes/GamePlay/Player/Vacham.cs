/*
 * Deals its damage, as skill damage, to each enemy it touches, and unlike a bullet it is not
 * destroyed on a hit.
 */
using UnityEngine;

public class Vacham : MonoBehaviour
{
    public int damage;

    void OnTriggerEnter2D(Collider2D other)
    {
        EnemyController enemy = other.GetComponent<EnemyController>();
        if (enemy != null)
        {
            enemy.Hit_Player(damage, 2);
        }
    }
}
