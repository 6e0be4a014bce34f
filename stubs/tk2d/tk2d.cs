// Stand-in for 2D Toolkit (tk2d): sprites, clipped sprites, text meshes and the sprite animator.
// Nothing is drawn; the host plays an animation's end through the public delegate AnimationCompleted.
using UnityEngine;

public class tk2dSpriteDefinition
{
    public string name;
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Vector3 scale = new Vector3(1, 1, 1);
    public tk2dSpriteDefinition CurrentSprite;

    public void SetSprite(string spriteName)
    {
        CurrentSprite = new tk2dSpriteDefinition { name = spriteName };
    }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect;
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;

    public void Commit()
    {
    }
}

public class tk2dSpriteAnimationClip
{
}

public class tk2dSpriteAnimator : MonoBehaviour
{
    public System.Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
}
