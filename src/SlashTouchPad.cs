/*
 * Turns a downward swipe on a UI element into a knife slash. Only the pointer that pressed first
 * is tracked, by its id. Each frame it moves, delta holds how far it went down since the previous
 * frame. On release, a delta above 5 pixels calls Knife.Slash.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SlashTouchPad : MonoBehaviour, IPointerDownHandler,IPointerUpHandler
{
    private int fingerId = -1;
    private Vector2 pressedPosition;
    private float passedTime;
    [HideInInspector]
    public float delta;
    public Knife knife;
    public void OnPointerDown(PointerEventData eventData)
    {
        if (fingerId == -1)
        {
            fingerId = eventData.pointerId;
            pressedPosition = eventData.position;
            passedTime = 0;
            delta = 0;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.pointerId == fingerId)
        {
            if (delta > 5)
            {
                knife.Slash();
            }
            fingerId = -1;
            delta = 0;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        if (fingerId != -1)
        {
            Touch t = GetTouch();
            if (t.phase == TouchPhase.Moved)
            {
                // Upward movement clamps to 0; moving from y 120 to y 100 gives 20.
                delta = Mathf.Clamp(pressedPosition.y - t.position.y, 0, int.MaxValue);
                pressedPosition = t.position;
                passedTime = 0;
            }
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 1);
            // After half a second without movement delta is cleared, so a swipe that stops before
            // lifting does not slash.
            if (passedTime >= 0.5f)
            {
                delta = 0;
            }
        }
    }

    public Touch GetTouch()
    {
        Touch t = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
            {
                t = Input.touches[i];
                break;
            }
        }
        return t;
    }
}
