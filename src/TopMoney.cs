/*
 * Drives the top banknote of a counting stack. Dragging down scrubs the Count animation, and with
 * no finger down it plays back toward the start. A full drag plays a sound and clones this note at
 * its saved start pose. This note then plays Fly and is destroyed. Start captures that pose, since
 * by then this object has moved through the animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
public class TopMoney : MonoBehaviour
{
    private int fingerId = -1;
    private Animator animator;
    [HideInInspector]
    public Vector3 bornPosition;
    [HideInInspector]
    public Vector3 bornScale;
    [HideInInspector]
    public Vector3 bornEuler;
    private float animationProgress;
    private Vector2 pressedPosition;
    private int countDragLength;

    private void Start()
    {
        animator = GetComponent<Animator>();
        bornPosition = transform.position;
        bornScale = transform.localScale;
        bornEuler = transform.eulerAngles;
        // A full count takes a drag of a quarter of the screen height, for example 480 px on a
        // 1920 px tall screen.
        countDragLength = Screen.height / 4;
    }

    private void Update()
    {
        if (fingerId == -1 && animationProgress < 1)
        {
            // Progress falls by one unit per second, so a half-counted note settles back in half a
            // second.
            animationProgress = Mathf.Clamp(animationProgress-Time.deltaTime,0,1);
            animator.Play("Count",0,animationProgress);
        }
    }

    private void OnMouseDown()
    {
        // The newest touch is taken as the finger that pressed the note.
        fingerId = Input.touches[Input.touchCount - 1].fingerId;
        pressedPosition = GetTouch().position;
        Camera.main.gameObject.GetComponent<CountMoneyCamera>().PlayStart();
    }

    private void OnMouseUp()
    {
        fingerId = -1;
    }

    private void OnMouseDrag()
    {
        if (fingerId != -1)
        {
            var touch = GetTouch();
            if (touch.deltaPosition.y < 0)
            {
                // Progress is how far the finger has moved down since the press, as a fraction of
                // countDragLength, clamped to 0..1.
                animationProgress=Mathf.Clamp((pressedPosition.y-touch.position.y)/countDragLength,0,1);
                animator.Play("Count",0,animationProgress);
                // Progress reaches exactly 1 only through the clamp, when the drag covers at least
                // countDragLength.
                if (animationProgress == 1)
                {
                    Camera.main.gameObject.GetComponent<CountMoneyCamera>().PlayFly();
                    // Clearing the id stops any further drag handling on this departing note.
                    fingerId = -1;
                    GameObject clone = GameObject.Instantiate(gameObject);
                    clone.transform.position = bornPosition;
                    clone.transform.localScale = bornScale;
                    clone.transform.eulerAngles = bornEuler;
                    clone.gameObject.name = "TopMoney";
                    // Without its collider, the departing note no longer gets mouse events, so
                    // later touches go to the new copy.
                    Destroy(GetComponent<BoxCollider>());
                    animator.CrossFade("Fly",0,0);
                    Destroy(gameObject, 0.5f);
                }
            }
            else if (touch.deltaPosition.y > 0)
            {
                // The inner clamp keeps fingers above the press point at zero progress.
                animationProgress=Mathf.Clamp(Mathf.Clamp(pressedPosition.y-touch.position.y,0,int.MaxValue)/countDragLength,0,1);
                animator.Play("Count",0,animationProgress);
            }
            else
            {
                return;
            }
        }
    }

    public Touch GetTouch()
    {
        Touch touch = new Touch();
        // With no tracked finger, a default Touch is returned.
        if (fingerId != -1)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (fingerId == Input.touches[i].fingerId)
                {
                    touch = Input.touches[i];
                    break;
                }
            }
        }
        return touch;
    }
}
