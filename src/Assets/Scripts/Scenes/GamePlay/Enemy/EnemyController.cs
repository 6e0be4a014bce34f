using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public int hp;

    void Start()
    {
        GameManager.AllEnemy.Add(gameObject);
    }

    // type: 0 attack, 1 gun, 2 skill.
    public void Hit_Player(int damage, int type)
    {
        hp -= damage;

        if (hp <= 0)
        {
            GameManager.AllEnemy.Remove(gameObject);
            Destroy(gameObject);

            // Tutorial: the gun step ends with the enemy's death, the next tap uses the skill.
            if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 4)
            {
                GameManager.TutorialNoSave = 5;
            }
        }
    }
}
