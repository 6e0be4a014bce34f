/*
 * The upgrade button raises the level of item idItem in the gun or weapon table that isGun
 * selects, and idItem must fit that table's length. Close hides the dialog.
 */
using UnityEngine;

public class DialogUpgradeController : MonoBehaviour
{
    public bool isGun;
    public int idItem;

    public void OnclickUpgrade()
    {
        AudioController.Instance.SoundButtonAll();

        if (isGun)
        {
            GameManager.levelGun[idItem]++;
        }
        else
        {
            GameManager.levelWeapon[idItem]++;
        }
    }

    public void OnclickClose()
    {
        AudioController.Instance.SoundButtonAll();
        gameObject.SetActive(false);
    }
}
