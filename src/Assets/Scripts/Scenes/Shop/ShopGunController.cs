/*
 * Points the shared upgrade dialog at gun id, then opens it.
 */
using UnityEngine;

public class ShopGunController : MonoBehaviour
{
    public DialogUpgradeController dialogUpgrade;

    public void checkDialog(int id)
    {
        dialogUpgrade.isGun = true;
        dialogUpgrade.idItem = id;
        dialogUpgrade.gameObject.SetActive(true);
    }
}
