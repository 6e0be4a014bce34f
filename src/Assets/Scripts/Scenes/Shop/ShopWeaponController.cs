/*
 * Points the shared upgrade dialog at weapon id, then opens it.
 */
using UnityEngine;

public class ShopWeaponController : MonoBehaviour
{
    public DialogUpgradeController dialogUpgrade;

    public void checkDialog(int id)
    {
        dialogUpgrade.isGun = false;
        dialogUpgrade.idItem = id;
        dialogUpgrade.gameObject.SetActive(true);
    }
}
