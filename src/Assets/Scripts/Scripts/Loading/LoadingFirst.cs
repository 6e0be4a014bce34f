/*
 * Animates a loading screen: for 60 steps, 0.02 s apart, the clipped bar's clip rectangle shifts
 * and the Player moves right, then after half a second the Menu scene loads. Start first clears
 * GameManager.isMSGamePlay and sets time scale back to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingFirst : MonoBehaviour
{
    public tk2dClippedSprite clipBar;
    float a;
	public Transform Player;
    // Use this for initialization
    void Start() 
    {
        GameManager.isMSGamePlay = false;
        Time.timeScale = 1;
        a = 1.665f ;
        StartCoroutine(EndLoading());
    }

    IEnumerator EndLoading()
    {
        for (int i = 0; i < 60; i++)
        {
            yield return new WaitForSeconds(0.02f);
			// Sixty steps of a / 100 = 0.01665 move the clip x by about 0.999 in total, while the
			// width and height stay 1.
			clipBar.ClipRect = new Rect (clipBar.ClipRect.x + a / 100, 0, 1, 1);
			// At i = 59 the x is -4.1 + 1.665 * 59 * 8.3 / 100, about 4.05.
			Player.position = new Vector3 (-4.1f + (a*i*8.3f)/100, Player.position.y, 0);
        }
        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene("Menu");
    }
}
