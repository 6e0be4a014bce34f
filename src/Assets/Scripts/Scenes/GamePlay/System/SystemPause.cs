/*
 * Runs the pause panel. On start the board grows from 0.1 to full scale, and the sound and music
 * markers are synced from GameManager. Its tweens use SetUpdate(true), so they run on unscaled
 * time even if Time.timeScale is 0. Continue restores the joystick and shrinks the board; Finish
 * then resets the time scale outside arena mode and destroys the panel. Replay and menu load
 * scenes directly.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace Spine
{
    public class SystemPause : MonoBehaviour
    {
        public int crStage;
        public GameObject board;
        public GameObject OFFSound;
        public GameObject OFFMusic;
        public GameObject _UIGamePlay;

        void Start()
        {
            board.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            board.transform.DOScale(1, 0.25f).SetEase(Ease.Linear).SetUpdate(true);

            checkSoundandMusic();
        }

        void OnclickContinue()
        {
            AudioController.Instance.SoundButtonAll();
            _UIGamePlay.GetComponent<UIGamePlayController>().ShowJoytick();

            // Finish runs only after the 0.25-second shrink completes, so the panel disappears
            // before time resumes.
            board.transform.DOScale(0, 0.25f).SetEase(Ease.Linear).SetUpdate(true).OnComplete(Finish);
        }

        void OnclickReplay()
        {
            AudioController.Instance.SoundButtonAll();
            GameManager.stage = crStage;
            SceneManager.LoadScene("LoadingGamePlay");
        }

        void OnclickMenu()
        {
            SceneManager.LoadScene("LoadingShop");
        }

        void Finish()
        {
            if (!GameManager.isArena)
            {
                Time.timeScale = 1;
            }
            Destroy(gameObject);
        }

        void OnclickSound()
        {
            AudioController.Instance.SoundButtonAll();

            // A key of 0 means off: its OFF marker is shown for 0 and hidden for 1, the same rule
            // checkSoundandMusic applies on start.
            if (GameManager.key_sound == 0)
            {
                GameManager.key_sound = 1;
                OFFSound.SetActive(false);
            }
            else
            {
                GameManager.key_sound = 0;
                OFFSound.SetActive(true);
            }

        }

        void OnclickMusic()
        {
            AudioController.Instance.SoundButtonAll();

            if (GameManager.key_music == 0)
            {
                GameManager.key_music = 1;
                OFFMusic.SetActive(false);
            }
            else
            {
                GameManager.key_music = 0;
                OFFMusic.SetActive(true);
            }

        }

        void checkSoundandMusic()
        {
            if (GameManager.key_sound == 0)
            {
                OFFSound.SetActive(true);
            }
            else
            {
                OFFSound.SetActive(false);
            }

            if (GameManager.key_music == 0)
            {
                OFFMusic.SetActive(true);
            }
            else
            {
                OFFMusic.SetActive(false);
            }
        }
    }

}
