/*
 * Advances a scripted tutorial one step per tap on the hand prompt. OnclickHandtutorial reads the
 * pair GameManager.Tutorial and GameManager.TutorialNoSave, forwards the tap to the matching
 * controller on _target, and updates the counters so the next tap reaches the following step.
 * Tutorial rises when a chapter ends, and TutorialNoSave counts the steps inside it.
 * TutorialNoSave is set to 10 as a marker when an upgrade is triggered or a chapter closes, and it
 * is lowered again on the next tap. OnClickWrongTut plays a zoom effect at the hand, and CloseBox
 * briefly disables the collider.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class TutorialController : MonoBehaviour
{
    public GameObject _target;
    public BoxCollider _box;
    public Transform _hand;
    public GameObject _tutZoom;

    /// <summary>
    /// Serial of actions for tutorial
    /// 0 is scene for select MAP. MAP1 instead
    /// 1 is scene for status of gun
    /// 2 is click attack
    /// 3 is click gun
    /// 4 is dạng destroy gun của con quái
    ///    -> lúc này click gửi thông tin sang script PlayerController
    /// </summary>
    void OnclickHandtutorial()
    {
        // phương pháp save cấp độ tut. còn không là qua stage.
        if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 0)
        {
            // The counter moves to 1 before the map opens, so the next tap targets the stage
            // screen.
            GameManager.TutorialNoSave++;
            _target.GetComponent<SelectMapController>().OnclickMap1();

        }
        else if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 1)
        {

            GameManager.TutorialNoSave++;
            _target.GetComponent<StageController>().OnclickMyself();

        }
        else if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 2)
        {

            // Disabling _box for 1.1 seconds blocks taps on it while the attack step runs.
            StartCoroutine(CloseBox());
            GameManager.TutorialNoSave++;
            _target.GetComponent<PlayerController>().OnclickAttack();

        }
        else if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 3)
        {

            StartCoroutine(CloseBox());
            GameManager.TutorialNoSave++;
            _target.GetComponent<PlayerController>().OnclickGun();

        }
        else if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 4)
        {
            // The counter is not changed here, so every tap repeats OnclickGun; nothing in this
            // method moves it past 4.
            _target.GetComponent<PlayerController>().OnclickGun();

        }
        else if (GameManager.Tutorial == 0 && GameManager.TutorialNoSave == 5)
        {
            // TutorialNoSave is left at 5 here, while the Tutorial 1 branches match only 0, 1 or
            // 2.
            GameManager.Tutorial++;
            _target.GetComponent<PlayerController>().OnclickSkill1();
        }
        else if (GameManager.Tutorial == 1 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<SelectMapController>().OnclickShop();
        }
        else if (GameManager.Tutorial == 1 && GameManager.TutorialNoSave == 1)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<ShopWeaponController>().checkDialog(0);
        }
        else if (GameManager.Tutorial == 1 && GameManager.TutorialNoSave == 2)
        {
            // 10 marks the upgrade dialog as open. The next tap, now under Tutorial 2, closes it
            // and sets the step to 1, so the chapter resumes at the shop-tab step and skips
            // OnclickShop at step 0.
            GameManager.TutorialNoSave = 10;
            GameManager.Tutorial++;
            _target.GetComponent<DialogUpgradeController>().OnclickUpgrade();// đưa sang UpgradeDialogController
        }
        else if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 1;
            _target.GetComponent<DialogUpgradeController>().OnclickClose();
        }
        else if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<SelectMapController>().OnclickShop();
        }
        else if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 1)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<ShopController>().SetWhenBtnShopAll(1);
        }
        else if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 2)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<ShopGunController>().checkDialog(0);
        }
        else if (GameManager.Tutorial == 2 && GameManager.TutorialNoSave == 3)
        {
            GameManager.TutorialNoSave = 10;
            GameManager.Tutorial++;
            _target.GetComponent<DialogUpgradeController>().OnclickUpgrade();//đưa sang UpgradeDialogController
        }
        else if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 1;
            _target.GetComponent<DialogUpgradeController>().OnclickClose();
        }
        else if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<SelectMapController>().OnclickShop();
        }
        else if (GameManager.Tutorial == 3 && GameManager.TutorialNoSave == 1)
        {
            // This chapter ends without an upgrade dialog. The 10 makes the next tap, under
            // Tutorial 4, go back to map selection and restart counting at 0.
            GameManager.TutorialNoSave = 10;
            GameManager.Tutorial++;
            _target.GetComponent<ShopController>().SetWhenBtnShopAll(2);
        }
        else if (GameManager.Tutorial == 4 && GameManager.TutorialNoSave == 10)
        {
            GameManager.TutorialNoSave = 0;
            _target.GetComponent<SelectMapController>().OnclickBack();
        }
        else if (GameManager.Tutorial == 4 && GameManager.TutorialNoSave == 0)
        {
            GameManager.TutorialNoSave++;
            _target.GetComponent<SelectMapController>().OnclickMap1();
        }
        else if (GameManager.Tutorial == 4 && GameManager.TutorialNoSave == 1)
        {
            // Last handled step: Tutorial becomes 5, which no branch matches, so later taps do
            // nothing here.
            GameManager.Tutorial++;
            _target.GetComponent<StageController>().OnclickMyself();
        }
    }

    public void OnClickWrongTut()
    {
        GameObject _tutZoomIns = GameObject.Instantiate(_tutZoom, _hand.transform.position, _tutZoom.transform.rotation);
        // Each copy is destroyed when its 0.6-second scale-up to 2x finishes, so repeated wrong
        // taps do not pile up objects.
        _tutZoomIns.GetComponent<tk2dSprite>().DOScale(new Vector3(2f, 2f, 2f), 0.6f).OnComplete(delegate { Destroy(_tutZoomIns); });
    }

    IEnumerator CloseBox()
    {
        _box.enabled = false;
        yield return new WaitForSeconds(1.1f);
        _box.enabled = true;
    }
}
