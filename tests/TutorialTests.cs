/*
 * Walks the tutorial through its steps by pointing the hand's _target at one object after another
 * and tapping the hand, then checks what each step opened, damaged, upgraded or counted. The first
 * half plays the opening stage: map, stage, then player taps that shoot and hit an enemy and
 * finally start the long sword, leaving Tutorial at 1. The second half loads the shop scene again
 * and goes through a weapon upgrade, a gun upgrade and the shop tabs back to a stage, ending at
 * Tutorial 5.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TutorialTests : GameTest
{
    public TutorialTests()
    {
        StartGameAndLoad("LoadingShop");
    }

    // The tutorial's hand, its box and the zoom mark's prefab, as each scene of the tutorial holds them.
    static TutorialController Tutorial()
    {
        TutorialController tutorial = new GameObject("Tutorial").AddComponent<TutorialController>();
        // The test watches this box: a player tap turns it off, and it is on again 0.2 seconds
        // later.
        tutorial._box = tutorial.gameObject.AddComponent<BoxCollider>();
        tutorial._hand = new GameObject("Hand").transform;
        // The hand sits at (2, 1), where a wrong tap's zoom mark must appear.
        tutorial._hand.position = new Vector3(2, 1, 0);
        // The zoom mark shows up as a clone of this object.
        tutorial._tutZoom = new GameObject("TutZoom");
        tutorial._tutZoom.AddComponent<tk2dSprite>();
        return tutorial;
    }

    static SelectMapController Map()
    {
        SelectMapController map = new GameObject("SelectMap").AddComponent<SelectMapController>();
        map.map1 = new GameObject("Map1");
        map.map1.SetActive(false);
        map.shop = new GameObject("Shop");
        map.shop.SetActive(false);
        Host.Frame(1f / 60);
        return map;
    }

    // A tap on the hand while it points at that target.
    static void Hand(Component target)
    {
        // The target has to be set before the tap, because the hand acts on whatever _target
        // holds.
        GameObject.Find("Tutorial").GetComponent<TutorialController>()._target = target.gameObject;
        Tap("Tutorial", "OnclickHandtutorial");
    }

    [Fact]
    public void TutorialLeadsThroughTheFirstStageAndTheShop()
    {
        Tutorial();
        SelectMapController map = Map();
        Hand(map);
        Assert.True(map.map1.activeSelf);
        Hand(new GameObject("Stage1").AddComponent<StageController>());
        Assert.Equal("LoadingGamePlay", SceneManager.GetActiveScene().name);

        // The tutorial is rebuilt once the stage has loaded; its box is kept to watch it switch
        // off and on.
        BoxCollider box = Tutorial()._box;
        PlayerController player = SkillTests.Player();
        GameObject enemy = SkillTests.Enemy("Enemy", 1, 150);
        Host.Frame(1f / 60);
        // The first player tap already takes the enemy from 150 to 110, the player's 40 damage.
        Hand(player);
        Assert.Equal(110, enemy.GetComponent<EnemyController>().hp);
        Assert.False(box.enabled);
        Host.Run(0.2f);
        Assert.True(box.enabled);
        // Two taps, each followed by its bullet hitting the enemy, bring TutorialNoSave to 4; one
        // more hit makes it 5, and the next tap starts the long sword and sets Tutorial to 1.
        for (int tap = 0; tap < 2; tap++)
        {
            Hand(player);
            GameObject.Find("Bullet(Clone)").SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
            Host.Frame(1f / 60);
        }
        Assert.Equal(4, GameManager.TutorialNoSave);
        Hand(player);
        GameObject.Find("Bullet(Clone)").SendMessage("OnTriggerEnter2D", enemy.GetComponent<Collider2D>());
        Assert.Equal(5, GameManager.TutorialNoSave);
        Hand(player);
        Assert.Equal("start2", player.skillLongSword.skeletonLongSword.AnimationName);
        Assert.Equal(1, GameManager.Tutorial);

        // The shop half runs in a freshly loaded LoadingShop with its own tutorial, map and shop
        // objects.
        SceneManager.LoadScene("LoadingShop");
        Host.Frame(1f / 60);
        Tutorial();
        map = Map();
        DialogUpgradeController dialog = new GameObject("DialogUpgrade").AddComponent<DialogUpgradeController>();
        dialog.gameObject.SetActive(false);
        ShopWeaponController weapons = new GameObject("ShopWeapon").AddComponent<ShopWeaponController>();
        ShopGunController guns = new GameObject("ShopGun").AddComponent<ShopGunController>();
        // Both shops share one upgrade dialog, which starts hidden.
        weapons.dialogUpgrade = guns.dialogUpgrade = dialog;
        ShopController shop = new GameObject("ShopTabs").AddComponent<ShopController>();
        shop.tabs = new[] { new GameObject("Tab0"), new GameObject("Tab1"), new GameObject("Tab2") };
        Hand(map);
        Assert.True(map.shop.activeSelf);
        Hand(weapons);
        // Dialog taps alternate: the first raises slot 0 to level 1, the second closes the dialog.
        Hand(dialog);
        Assert.Equal(1, GameManager.levelWeapon[0]);
        Hand(dialog);
        Assert.False(dialog.gameObject.activeSelf);
        // Shop taps step through the tabs: this one shows tab 1, the later one tab 2.
        Hand(shop);
        Assert.Equal(new[] { false, true, false }, System.Array.ConvertAll(shop.tabs, t => t.activeSelf));
        Hand(guns);
        Assert.True(dialog.gameObject.activeSelf);
        Hand(dialog);
        Assert.Equal(1, GameManager.levelGun[0]);
        Hand(dialog);
        Hand(shop);
        Assert.True(shop.tabs[2].activeSelf);
        // The map is tapped twice: first to close the shop, then before the stage tap that ends
        // the tutorial at 5.
        Hand(map);
        Assert.False(map.shop.activeSelf);
        Hand(map);
        Hand(new GameObject("Stage1").AddComponent<StageController>());
        Assert.Equal(5, GameManager.Tutorial);
        Assert.Equal("LoadingGamePlay", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WrongTapGrowsAZoomMarkAtTheHandThatGoesAway()
    {
        Tutorial().OnClickWrongTut();

        // After 0.3 seconds the mark sits at the hand's x of 2, scaled to 1.5; by 0.6 seconds it
        // is destroyed.
        Host.Run(0.3f);
        GameObject zoom = GameObject.Find("TutZoom(Clone)");
        Assert.Equal(2, zoom.transform.position.x);
        Assert.Equal(1.5f, zoom.GetComponent<tk2dSprite>().scale.x, 2);
        Host.Run(0.3f);
        Assert.Null(GameObject.Find("TutZoom(Clone)"));
    }
}
