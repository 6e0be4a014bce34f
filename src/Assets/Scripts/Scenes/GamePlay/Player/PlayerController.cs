/*
 * Handles the player's attack buttons, each of which plays the button sound first. Attack hits
 * nearby enemies, Gun fires a bullet that carries the player's damage, and the skill button passes
 * that damage to skillLongSword.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public int damage;
    public float rangeAttack;
    public GameObject bullet;
    public SkillLongSword skillLongSword;

    public void OnclickAttack()
    {
        AudioController.Instance.SoundButtonAll();

        // The list is copied with ToArray because Hit_Player removes a dying enemy from
        // GameManager.AllEnemy during the loop.
        foreach (GameObject enemy in GameManager.AllEnemy.ToArray())
        {
            if (Mathf.Abs(transform.position.x - enemy.transform.position.x) < rangeAttack)
            {
                enemy.GetComponent<EnemyController>().Hit_Player(damage, 0);
            }
        }
    }

    public void OnclickGun()
    {
        AudioController.Instance.SoundButtonAll();

        GameObject _bullet = Instantiate(bullet, transform.position, transform.rotation);
        // The sign of localScale.x sets the direction, so a scale of -1 sends the bullet left.
        _bullet.GetComponent<Rigidbody2D>().AddForce(new Vector2(transform.localScale.x, 0) * 1000);
        _bullet.GetComponent<BulletController>().damageBullet = damage;
    }

    public void OnclickSkill1()
    {
        AudioController.Instance.SoundButtonAll();

        skillLongSword.ChayStart(damage);
    }
}
