/*
 * Checks the player's skills, the pet and a one-shot effect by building each component on bare
 * GameObjects and driving it directly: messages stand in for physics triggers, Spine animation
 * events are fired by hand, and Host advances frames or seconds. Enemy and Player are internal so
 * TutorialTests can reuse the same enemy, player, bullet and long sword setup. Hit sends the
 * trigger and then runs a frame, because Unity destroys objects only at the end of a frame, so
 * deaths and spent bullets can be checked right after it.
 */
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;

public class SkillTests : GameTest
{
    public SkillTests()
    {
        StartGameAndLoad("LoadingGamePlay");
    }

    internal static GameObject Enemy(string name, float x, int hp)
    {
        GameObject enemy = new GameObject(name);
        enemy.transform.position = new Vector3(x, 0, 0);
        // The Collider2D added next is the argument that hits are sent with.
        enemy.AddComponent<EnemyController>().hp = hp;
        enemy.AddComponent<Collider2D>();
        return enemy;
    }

    // The player with its damage, its bullet and the long sword skill, as the gameplay scene holds them.
    internal static PlayerController Player()
    {
        GameObject player = new GameObject("Player") { tag = "Player" };
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.damage = 40;
        controller.rangeAttack = 2;
        controller.bullet = Bullet("Bullet");
        GameObject skill = new GameObject("SkillLongSword");
        controller.skillLongSword = skill.AddComponent<SkillLongSword>();
        controller.skillLongSword.skeletonLongSword = skill.AddComponent<SkeletonAnimation>();
        // Six slot names, one per blade; each ShotSword call hides the next slot by setting its
        // alpha to 0.
        controller.skillLongSword.slot = new[] { "sword1", "sword2", "sword3", "sword4", "sword5", "sword6" };
        controller.skillLongSword.bullet = Bullet("Blade");
        return controller;
    }

    static GameObject Bullet(string name)
    {
        GameObject bullet = new GameObject(name);
        bullet.AddComponent<Rigidbody2D>();
        bullet.AddComponent<tk2dSprite>();
        bullet.AddComponent<BulletController>();
        return bullet;
    }

    static void Hit(GameObject hitter, GameObject enemy)
    {
        hitter.SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Host.Frame(1f / 60);
    }

    [Fact]
    public void LongSwordHitsEveryEnemyWithin3UnitsOnItsAttackEvent()
    {
        // Weapon slot 9 at level 10 selects the "Blade 3" skin.
        GameManager.levelWeapon[9] = 10;
        SkillLongSword sword = Player().skillLongSword;
        // Dying at 2.5 with 40 hp dies to the 40 damage; Near at -2 drops from 100 to 60; Far at
        // 3.5 lies beyond 3 units and keeps 100.
        GameObject dying = Enemy("Dying", 2.5f, 40);
        GameObject near = Enemy("Near", -2, 100);
        GameObject far = Enemy("Far", 3.5f, 100);
        Host.Frame(1f / 60);
        SkeletonAnimation skeleton = sword.skeletonLongSword;
        // sword6 is hidden first so the skill can be seen restoring the blades when it starts.
        skeleton.skeleton.FindSlot("sword6").A = 0;
        Assert.Equal("Blade 3", skeleton.initialSkinName);

        Tap("Player", "OnclickSkill1");
        Assert.Equal(1, skeleton.skeleton.FindSlot("sword6").A);
        Assert.Equal("start2", skeleton.AnimationName);
        // The attack event and the animation's end are fired by hand on the current track: damage
        // lands on the event, and the end returns the skeleton to a looping idle.
        skeleton.state.Event(skeleton.state.GetCurrent(0), new Spine.Event(0.3f, new EventData("attack")));
        skeleton.state.Complete(skeleton.state.GetCurrent(0));
        Host.Frame(1f / 60);

        Assert.Equal("idle", skeleton.AnimationName);
        Assert.True(skeleton.state.GetCurrent(0).Loop);
        Assert.Equal(60, near.GetComponent<EnemyController>().hp);
        Assert.Equal(100, far.GetComponent<EnemyController>().hp);
        Assert.Null(GameObject.Find("Dying"));
        // The dead enemy is also dropped from GameManager.AllEnemy, the others keep their order.
        Assert.Equal(new[] { near, far }, GameManager.AllEnemy);
    }

    [Fact]
    public void LongSwordShootsItsSixBladesToTheSideItFaces()
    {
        SkillLongSword sword = Player().skillLongSword;
        GameObject enemy = Enemy("Enemy", 3, 200);
        Host.Frame(1f / 60);
        // ChayStart(40) comes before shooting; one blade then takes the enemy from 200 to 120.
        sword.ChayStart(40);

        sword.ShotSword();
        GameObject blade = GameObject.Find("Blade(Clone)");
        // The first blade is renamed to tell it apart from later clones, so its destruction by the
        // hit can be checked.
        blade.name = "First";
        Assert.True(blade.GetComponent<Rigidbody2D>().velocity.x > 0);
        Assert.Equal("Blade1", blade.GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.True(blade.GetComponent<BulletController>().isSkill);
        Assert.Equal(0, sword.skeletonLongSword.skeleton.FindSlot("sword1").A);
        Assert.Equal(1, sword.skeletonLongSword.skeleton.FindSlot("sword2").A);

        // Flipping the skeleton makes the next blade fly left; seven shots in all leave sword6
        // hidden.
        sword.skeletonLongSword.skeleton.flipX = true;
        sword.ShotSword();
        Assert.True(GameObject.Find("Blade(Clone)").GetComponent<Rigidbody2D>().velocity.x < 0);
        for (int i = 0; i < 5; i++)
        {
            sword.ShotSword();
        }
        Assert.Equal(0, sword.skeletonLongSword.skeleton.FindSlot("sword6").A);

        Hit(blade, enemy);
        Assert.Equal(120, enemy.GetComponent<EnemyController>().hp);
        Assert.Null(GameObject.Find("First"));
    }

    [Fact]
    public void ScytheHitsWithBothOfItsHitboxes()
    {
        Skill2Scythe scythe = new GameObject("Scythe").AddComponent<Skill2Scythe>();
        scythe.damage = 25;
        scythe.vacham1 = new GameObject("Hitbox1").AddComponent<Vacham>();
        scythe.vacham2 = new GameObject("Hitbox2").AddComponent<Vacham>();
        GameObject enemy = Enemy("Enemy", 1, 100);
        Host.Frame(1f / 60);

        // Each hitbox deals the scythe's 25 damage, so both together take 100 to 50.
        Hit(scythe.vacham1.gameObject, enemy);
        Hit(scythe.vacham2.gameObject, enemy);

        Assert.Equal(50, enemy.GetComponent<EnemyController>().hp);
    }

    [Theory]
    [InlineData(0, -1)]
    [InlineData(1, 1)]
    public void PetWalksToThePlayerThenSwaysPastItAndBobs(int type, float facingRight)
    {
        new GameObject("Player") { tag = "Player" };
        PetBuffController pet = new GameObject("Pet").AddComponent<PetBuffController>();
        pet.type = type;
        pet.transform.position = new Vector3(-5, 0, 0);

        // From x -5 the pet covers 2 units in the first second, facing -1 for type 0 and 1 for
        // type 1.
        Host.Run(1);
        Assert.Equal(-3, pet.transform.position.x, 1);
        Assert.Equal(facingRight, pet.transform.localScale.x);
        float bob = pet.transform.position.y;

        Host.Run(1);
        Assert.InRange(pet.transform.position.x, -1.5f, -1);
        // Three more seconds carry it past the player at the origin to x 1 to 1.5, turned the
        // other way, while the highest y seen shows a bob above 0 and at most 1.2.
        for (int i = 0; i < 180; i++)
        {
            Host.Frame(1f / 60);
            bob = System.Math.Max(bob, pet.transform.position.y);
        }
        Assert.Equal(-facingRight, pet.transform.localScale.x);
        Assert.InRange(pet.transform.position.x, 1, 1.5f);
        Assert.InRange(bob, 0.01f, 1.2f);
    }

    [Fact]
    public void EffectIsGoneWhenItsAnimationCompletes()
    {
        GameObject effect = new GameObject("Effect");
        tk2dSpriteAnimator animator = effect.AddComponent<tk2dSpriteAnimator>();
        effect.AddComponent<Completetk2dAnim>().anim = animator;
        Host.Frame(1f / 60);

        // Invoking the animator's completion callback is enough for the effect's object to be gone
        // after one frame.
        animator.AnimationCompleted(animator, new tk2dSpriteAnimationClip());
        Host.Frame(1f / 60);

        Assert.Null(GameObject.Find("Effect"));
    }
}
