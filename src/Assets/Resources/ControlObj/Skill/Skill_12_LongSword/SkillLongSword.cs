/*
 * Drives a long-sword skill on a Spine skeleton. Start picks a skin from the weapon level and
 * subscribes to the animation state's Complete and Event callbacks. ChayStart resets the shot
 * counter, stores the damage, shows every listed slot and plays "start2", which AnimationComplete
 * then follows with a looping "idle". Each ShotSword call hides the next slot and launches a
 * bullet at double damage, up to six shots per ChayStart, while an "attack" animation event hits
 * nearby enemies for the stored damage.
 */
using UnityEngine;
using Spine;
using Spine.Unity;

public class SkillLongSword : MonoBehaviour
{
    #region Public
    [SpineSlot]
    public string[] slot;
    public SkeletonAnimation skeletonLongSword;
    public GameObject bullet;
    #endregion

    #region Private
    /// <summary>
    /// Damage given to ChayStart; ShotSword doubles it for bullets, while ActiveSkill uses it
    /// unchanged.
    /// </summary>
    private int dmg;
    private int id;
    /// <summary>
    /// Index of the next slot to hide, which is also the number of swords fired since the last
    /// ChayStart.
    /// </summary>
    private int count;

    private string[] nameSkin = {"Blade 1", "Blade 2", "Blade 3", "Blade 4", "Blade 5", "Blade 5" };
    private string[] nameImgSword = { "Blade1", "Blade2", "Blade3", "Blade4", "Blade5", "Blade5" };

    #endregion


    void Start()
    {

        // Integer division turns weapon level 9 into a skin index: level 12 gives 2 ("Blade 3").
        // Levels must stay below 30 so the index fits the six-entry arrays.
        id = GameManager.levelWeapon[9] / 5;

        skeletonLongSword.initialSkinName = nameSkin[id];

        skeletonLongSword.Initialize(true);
        skeletonLongSword.state.Complete += AnimationComplete;
        skeletonLongSword.state.Event += ActiveSkill;
    }

    public void ChayStart(int dam)
    {
        count = 0;
        dmg = dam;

        for (int i = 0; i < slot.Length; i++)
        {
            // Alpha 1 makes each sword slot visible again, and ShotSword hides them one at a time
            // with alpha 0.
            skeletonLongSword.skeleton.FindSlot(slot[i]).A = 1;
        }

        if (skeletonLongSword.AnimationName != "start2")
        {
            skeletonLongSword.state.SetAnimation(0, "start2", false);
        }
    }

    void AnimationComplete(TrackEntry entry)
    {
        if (entry.animation.name == "start2" && skeletonLongSword.AnimationName != "idle")
        {
            skeletonLongSword.state.SetAnimation(0, "idle", true);
        }
    }

    public void ShotSword()
    {
        if(count < 6)
        {
            // count also indexes slot, so slot needs at least six entries for six shots.
            skeletonLongSword.skeleton.FindSlot(slot[count]).A = 0;
            GameObject _bullet_instan;

            if(!skeletonLongSword.skeleton.flipX)
            {
                // When unflipped, the sword spawns 1.3 units left and 1.7 up, tilted 75°, and is
                // pushed right and slightly down. The flipped branch mirrors the offset, angle and
                // force.
                _bullet_instan = Instantiate(bullet, transform.position + new Vector3(-1.3f, 1.7f, 0),
                Quaternion.Euler(new Vector3(0f, 0f, 75f)));
                _bullet_instan.GetComponent<Rigidbody2D>().AddForce(new Vector2(1f, -0.36f) * 1000);

            }
            else
            {
                _bullet_instan = Instantiate(bullet, transform.position + new Vector3(1.3f, 1.7f, 0),
                Quaternion.Euler(new Vector3(0f, 0f, -75f)));
                _bullet_instan.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1f, -0.36f) * 1000);

            }
            _bullet_instan.GetComponent<tk2dSprite>().SetSprite(nameImgSword[id]);

  
            _bullet_instan.GetComponent<BulletController>().isSkill = true;
            _bullet_instan.GetComponent<BulletController>().damageBullet = dmg * 2;

            count++;
        }

    }

    void ActiveSkill(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.name == "attack")
        {

            // Going backwards keeps the remaining indexes valid if an enemy leaves AllEnemy during
            // the loop. Only horizontal distance is compared, so height does not matter.
            for (int i = GameManager.AllEnemy.Count - 1; i >= 0; i--)
            {
                float dis = Mathf.Abs(transform.position.x - GameManager.AllEnemy[i].transform.position.x);

                if (dis < 3)
                {
                    GameManager.AllEnemy[i].GetComponent<EnemyController>().Hit_Player(dmg, 2);
                }

            }
        }
    }

}
