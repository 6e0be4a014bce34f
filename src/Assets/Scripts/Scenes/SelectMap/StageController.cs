/*
 * A stage button that stores its stage number in GameManager.stage and then loads LoadingGamePlay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageController : MonoBehaviour
{
    public int stage;

    public void OnclickMyself()
    {
        AudioController.Instance.SoundButtonAll();

        GameManager.stage = stage;
        SceneManager.LoadScene("LoadingGamePlay");
    }
}
