/*
 * Entering the map screen resets the unsaved tutorial step to 0. Its buttons play the button
 * sound, then show the first map or open and close the shop; Back hides only the shop.
 */
using UnityEngine;

public class SelectMapController : MonoBehaviour
{
    public GameObject map1;
    public GameObject shop;

    void Start()
    {
        GameManager.TutorialNoSave = 0;
    }

    public void OnclickMap1()
    {
        AudioController.Instance.SoundButtonAll();
        map1.SetActive(true);
    }

    public void OnclickShop()
    {
        AudioController.Instance.SoundButtonAll();
        shop.SetActive(true);
    }

    public void OnclickBack()
    {
        AudioController.Instance.SoundButtonAll();
        shop.SetActive(false);
    }
}
