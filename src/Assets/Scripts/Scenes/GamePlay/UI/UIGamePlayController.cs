/*
 * The pause button hides the joystick and stops scaled time unless the game is in arena mode. It
 * then opens a copy of the pause dialog and hands it the current stage and this UI object.
 */
using UnityEngine;
using Spine;

public class UIGamePlayController : MonoBehaviour
{
    public GameObject joytick;
    public GameObject dialogPause;

    public void ShowJoytick()
    {
        joytick.SetActive(true);
    }

    void OnclickPause()
    {
        AudioController.Instance.SoundButtonAll();

        joytick.SetActive(false);
        if (!GameManager.isArena)
        {
            Time.timeScale = 0;
        }

        GameObject _pause = Instantiate(dialogPause, dialogPause.transform.position, dialogPause.transform.rotation);
        _pause.GetComponent<SystemPause>().crStage = GameManager.stage;
        _pause.GetComponent<SystemPause>()._UIGamePlay = gameObject;
        _pause.SetActive(true);
    }
}
