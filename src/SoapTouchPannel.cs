/*
 * Steers the knife with one finger on a UI panel. On press, and on every moved frame after it, a
 * ray from the touch hits layer 6. The hit's x and z become the knife's target, and the touch's
 * screen x sets its yaw. Presses and moves are ignored while SoapSceneRuler is sliding levels.
 * Release is described below. fingerId links the handlers to GetTouch.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SoapTouchPannel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    int fingerId = -1;
    public SoapKnife soapKnife;

    public void OnPointerDown(PointerEventData eventData)
    {
        // A press during a level slide is not recorded, so that finger never steers until it is
        // lifted and pressed again.
        if (-1 == fingerId && !SoapSceneRuler.instance.isMovingScene)
        {
            fingerId = eventData.pointerId;
            // fingerId is set first so GetTouch can find this same touch.
            Touch touch = GetTouch();
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            if (Physics.Raycast(ray, out RaycastHit hit, 10000f, 1 << 6))
            {
                soapKnife.targetPosition = new Vector2(hit.point.x, hit.point.z);
                soapKnife.ScreenXPosition = touch.position.x;
            }
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (eventData.pointerId == fingerId)
        {
            fingerId = -1;
            // On release the knife's target becomes its current spot, so it stops there. During the
            // slide the old knife is gone and the new one has not registered yet.
            if (soapKnife)
            {
                soapKnife.targetPosition = new Vector2(soapKnife.gameObject.transform.position.x, soapKnife.transform.position.z);
            }
        }
    }

    void Start()
    {
    }

    void Update()
    {
        // Steering continues only while a finger is recorded.
        if (-1 != fingerId)
        {
            MoveToFinger();
        }
    }

    public Touch GetTouch()
    {
        // If the finger is not found, the default Touch is returned; its phase is not Moved, so
        // MoveToFinger does nothing.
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

    public void MoveToFinger()
    {
        Touch touch = GetTouch();
        // A finger held still sets no new target, and the knife keeps heading to the last one.
        if (TouchPhase.Moved == touch.phase && !SoapSceneRuler.instance.isMovingScene)
        {
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            if (Physics.Raycast(ray, out RaycastHit hit, 10000f, 1 << 6))
            {
                soapKnife.targetPosition = new Vector2(hit.point.x, hit.point.z);
                soapKnife.ScreenXPosition = touch.position.x;
            }
        }
    }
}
