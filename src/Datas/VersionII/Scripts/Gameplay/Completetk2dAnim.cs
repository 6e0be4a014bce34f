/*
 * Destroys its own GameObject when the assigned tk2d animator raises AnimationCompleted; Start
 * subscribes the handler.
 */
using UnityEngine;

public class Completetk2dAnim : MonoBehaviour
{
    public tk2dSpriteAnimator anim;
    // Use this for initialization
    void Start()
    {
        anim.AnimationCompleted += CompleteAnim;
    }

    void CompleteAnim(tk2dSpriteAnimator a, tk2dSpriteAnimationClip clip)
    {
        
        Destroy(gameObject);
    }
}
