/*
 * Moves a puzzle tile by physics. Dragging pushes its Rigidbody2D with impulses from the pointer
 * delta. Releasing adds an impulse of three times its current velocity. A fast collision with a
 * Ball-tagged object plays a sound and vibrates the device.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class HuarongItem : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    RectTransform rt;
    private Rigidbody2D r2d;
    public Image img;

    private AudioSource[] sources;

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
        // The impulse is ten times this frame's pointer movement in pixels, e.g. a 5-pixel drag
        // adds an impulse of 50.
        r2d.AddForce(eventData.delta * 10, ForceMode2D.Impulse);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        r2d.AddForce(r2d.velocity * 3, ForceMode2D.Impulse);
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.collider.gameObject.tag.Equals("Ball"))
        {
            // Only hits faster than 100 units per second make a sound and vibrate; the first idle
            // AudioSource on this object is used.
            if(r2d.velocity.magnitude > 100f)
            {
                for(int i = 0; i < sources.Length; i++)
                {
                    if(!sources[i].isPlaying)
                    {
                        sources[i].Play();
                        break;
                    }
                }
                GameInstance.instance.Vibrate("100");
            }
        }
    }

    private void Start()
    {
        rt = GetComponent<RectTransform>();
        r2d = GetComponent<Rigidbody2D>();

        sources = GetComponents<AudioSource>();
    }

    private void Update()
    {
    }
}
