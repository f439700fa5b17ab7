/*
 * Lets a single finger on a UI panel move the player across the ground. The panel records the
 * first pointer that goes down, then casts a ray from that touch onto layer 6. It moves the player
 * to the hit point's x and z, keeping its own height. This happens on every moved frame and once
 * more when the finger lifts.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class PingPongTouchPannel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int fingerId = -1;

    public GameObject player;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Other pointers are ignored until the held one goes up.
        if (-1 == fingerId)
        {
            fingerId = eventData.pointerId;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.pointerId == fingerId)
        {
            // HitGround runs before fingerId is reset, so GetTouch can still find the lifting
            // finger.
            HitGround();
            fingerId = -1;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (-1 != fingerId)
        {
            if (GetTouch().phase == TouchPhase.Moved) //移动时
            {
                HitGround();
            }
        }
    }

    void HitGround()
    {
        // If GetTouch finds no matching touch, the ray starts from screen position zero.
        Ray ray = Camera.main.ScreenPointToRay(GetTouch().position);
        //调用UnityEngine.Physics中静态方法
        if (Physics.Raycast(ray, out RaycastHit hit, 10000f, 1 << 6))
        {
            player.transform.position = new Vector3(hit.point.x, player.transform.position.y, hit.point.z);
        }
    }

    public Touch GetTouch()
    {
        Touch finalTouch = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
            {
                finalTouch = Input.touches[i];
                break;
            }
        }
        return finalTouch;
    }
}
