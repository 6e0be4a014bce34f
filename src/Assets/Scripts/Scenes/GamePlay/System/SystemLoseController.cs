/*
 * Fills the defeat panel's texts on start and handles its replay and home buttons. Arena battles
 * show zero rewards and hide replay. Other games build the title from crrStage, show coin and gem
 * drops from GameManager, and hide replay while Tutorial is 1. Replay reloads the current stage
 * through the loading scene, and home loads the shop loading scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class SystemLoseController : MonoBehaviour
{

    public int crrStage;
    public int countKillE;
    public tk2dTextMesh textMeshStage;
    public tk2dTextMesh textMeshGem;
    public tk2dTextMesh textMeshGemdrop;
    public tk2dTextMesh textMeshCoin;
    public tk2dTextMesh textMeshCoinDrop;
    public tk2dTextMesh textMeshKill;

    public GameObject btnReplay;

    void Start()
    {
        if (GameManager.isArena)
        {
            btnReplay.SetActive(false);
            textMeshStage.text = "PVP Battle Complete";
            textMeshCoin.text = "0";
            textMeshCoinDrop.text = "(+" + 0 + ")";
            textMeshGem.text = "0";
            textMeshGemdrop.text = "(+" + 0 + ")";

            textMeshKill.text = countKillE.ToString();
            textMeshKill.ToString();
        }
        else
        {
            // crrStage is zero-based. Indexes 0–129 show as stages 1–130 and 130–142 as bosses
            // 1–13 (135 gives "Boss 6"); anything higher shows as the black hole.
            if (crrStage < 130)
            {
                textMeshStage.text = "Stage " + (crrStage + 1) + " Failed";
            }
            else if (crrStage < 143)
            {
                textMeshStage.text = "Boss " + (crrStage - 129) + " Failed";
            }
            else
            {
                textMeshStage.text = "Black Hole Failed";
            }

            textMeshCoin.text = "0";
            textMeshCoinDrop.text = "(+" + GameManager.coinDrop + ")";
            textMeshGem.text = "0";
            textMeshGemdrop.text = "(+" + GameManager.gemDrop + ")";

            textMeshKill.text = countKillE.ToString();
            textMeshKill.ToString();

            if (GameManager.Tutorial == 1)
            {
                btnReplay.SetActive(false);
            }
        }
    }

    void OnclickReplay()
    {
        AudioController.Instance.SoundButtonAll();

        // The stage is stored before the scene load so the same index is in GameManager when the
        // gameplay loading scene runs.
        GameManager.stage = crrStage;

        SceneManager.LoadScene("LoadingGamePlay");
    }

    void OnclickHome()
    {
        AudioController.Instance.SoundButtonAll();

        SceneManager.LoadScene("LoadingShop");
    }
}
