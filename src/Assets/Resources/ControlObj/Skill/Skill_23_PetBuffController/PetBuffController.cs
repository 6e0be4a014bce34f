/*
 * Makes the object follow the player horizontally while it bobs up and down with DOTween. When it
 * is more than 1.5 units away, Update walks it toward the player at 2 units per second and kills
 * any patrol tween. Once it is within range, Update starts a 3-second tween to the far side of the
 * player. FlipMove then keeps chaining tweens to points 2 units past the player, switching sides
 * each time. UpDown separately loops 1-second vertical tweens to random heights above the player.
 */
using UnityEngine;
using DG.Tweening;

public class PetBuffController : MonoBehaviour
{
    private GameObject Player;
    private float distance;
    /// <summary>
    /// True while a horizontal patrol tween runs, so that Update starts only one. It is cleared
    /// whenever the object falls behind and walks instead.
    /// </summary>
    private bool isMove;
    private Tween _tweenMove;
    public int type;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        UpDown();
    }

    // Update is called once per frame
    void Update()
    {
        distance = Mathf.Abs(transform.position.x - Player.transform.position.x);

        if (distance > 1.5f)
        {
            // Stops the patrol chain so the tween and the manual Translate do not both move X at
            // once.
            _tweenMove.Kill();
            isMove = false;

            if (transform.position.x < Player.transform.position.x)
            {
                transform.Translate(Vector2.right * 2 * Time.deltaTime);
                turnRight();
            }
            else
            {
                transform.Translate(-Vector2.right * 2 * Time.deltaTime);
                turnLeft();
            }
        }
        else if (!isMove)
        {
            if (transform.position.x < Player.transform.position.x)
            {
                _tweenMove = transform.DOMoveX(Player.transform.position.x + 1.5f, 3).SetEase(Ease.Linear).OnComplete(FlipMove);
                turnRight();
            }
            else
            {
                _tweenMove = transform.DOMoveX(Player.transform.position.x - 1.5f, 3).SetEase(Ease.Linear).OnComplete(FlipMove);
                turnLeft();
            }
            isMove = true;
        }
    }

    void FlipMove()
    {
        if (transform.position.x < Player.transform.position.x)
        {
            _tweenMove = transform.DOMoveX(Player.transform.position.x + 2, 3).SetEase(Ease.Linear).OnComplete(FlipMove);
            turnRight();
        }
        else
        {
            _tweenMove = transform.DOMoveX(Player.transform.position.x - 2, 3).SetEase(Ease.Linear).OnComplete(FlipMove);
            turnLeft();
        }
        isMove = true;
    }

    void UpDown()
    {
        // The int Random.Range excludes its max, so ran is 0 or 1. That picks a high band (0.8–1.2
        // above the player) or a low band (0–0.4).
        int ran = Random.Range(0, 2);
        if (ran == 0)
        {
            transform.DOMoveY(Player.transform.position.y + Random.Range(0.8f, 1.2f), 1).SetEase(Ease.Linear).OnComplete(UpDown);
        }
        else
        {
            transform.DOMoveY(Player.transform.position.y + Random.Range(0f, 0.4f), 1).SetEase(Ease.Linear).OnComplete(UpDown);
        }
    }

    void turnRight()
    {
        // For type 0 a negative X scale means facing right; other types use the opposite sign, and
        // turnLeft mirrors this.
        if (type == 0)
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
    }

    void turnLeft()
    {
        if (type == 0)
        {
            transform.localScale = new Vector3(1f, 1f, 1f);
        }
        else
        {
            transform.localScale = new Vector3(-1f, 1f, 1f);
        }
    }
}
