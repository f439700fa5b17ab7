using UnityEngine;
using UnityEngine.EventSystems;

public class HammerTouchPannel : MonoBehaviour, IPointerDownHandler
{
    public Hammer hammer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        RaycastHit hit;
        // Only colliders on layer 6 within 10000 units are hit. Taps elsewhere do nothing.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(eventData.position), out hit, 10000, 1 << 6))
        {
            hammer.Move(hit.point);
        }
    }
}
