using UnityEngine;
using UnityEngine.EventSystems;

public class RadishTouchpannel : MonoBehaviour, IPointerDownHandler
{
    public RadishKnife radishKnife;
    public void OnPointerDown(PointerEventData eventData)
    {
        // Each pointer down asks for a slash; the knife decides if it can cut.
        radishKnife.Slash();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
