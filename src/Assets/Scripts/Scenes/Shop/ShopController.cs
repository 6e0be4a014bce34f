/*
 * Shows only the tab at the given index; an index out of range hides all of them.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public GameObject[] tabs;

    public void SetWhenBtnShopAll(int tab)
    {
        for (int i = 0; i < tabs.Length; i++)
        {
            tabs[i].SetActive(i == tab);
        }
    }
}
