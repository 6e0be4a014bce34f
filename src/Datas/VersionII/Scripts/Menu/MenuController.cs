/*
 * Prepares the menu scene. It caps the frame rate at 60 and opens the login dialog when
 * GameManager.isLogin is 0; otherwise it hides the dialog and shows the login button only when
 * GameManager.userID is empty. It then calls Social authentication with an empty callback.
 * OnclickPlay plays the button sound and loads the LoadingShop scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public GameObject taptostart;
    public GameObject _dialogLogin;
    public GameObject btnLogin;

    // Use this for initialization
    void Start()
    {
        Application.targetFrameRate = 60;
        if (GameManager.isLogin == 0)
        {
            _dialogLogin.SetActive(true);
        }
        else
        {
            if(GameManager.userID == string.Empty)
            {
                btnLogin.SetActive(true);
            }
            else
            {
                btnLogin.SetActive(false);
            }
            _dialogLogin.SetActive(false);
        }
        Social.localUser.Authenticate((bool success) =>
        {
            
        });
    }


    void ClickLoginOpen()
    {
        _dialogLogin.SetActive(true);
    }


    void OnclickPlay()
    {
        AudioController.Instance.SoundButtonAll();
        SceneManager.LoadScene("LoadingShop");
    }
}
