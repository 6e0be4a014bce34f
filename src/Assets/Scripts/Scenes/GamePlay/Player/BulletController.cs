/*
 * Damages the first enemy whose collider enters the bullet's trigger, as gun damage or, with
 * isSkill, as skill damage, and then destroys the bullet.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
    public bool isSkill;
    public int damageBullet;

    void OnTriggerEnter2D(Collider2D other)
    {
        EnemyController enemy = other.GetComponent<EnemyController>();
        if (enemy != null)
        {
            enemy.Hit_Player(damageBullet, isSkill ? 2 : 1);
            Destroy(gameObject);
        }
    }
}
