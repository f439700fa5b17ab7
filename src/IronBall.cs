/*
 * Lets a finger pull an iron ball around. On press, it records the newest touch and sets the
 * gravity scale to zero. Each frame, it raycasts that touch onto layer 6 and pulls the ball toward
 * the hit point. On release, gravity returns. Any 2D collision plays a random clip.
 */
using UnityEngine;

public class IronBall : MonoBehaviour
{
    private Rigidbody2D r2d;
    private int fingerId = -1;
    private AudioSource audioSource;
    public AudioClip[] clips;

    private void OnMouseDown()
    {
        if(fingerId == -1)
        {
            // The last touch in the list is taken as the pressing finger, so at least one active
            // touch is needed.
            fingerId = Input.touches[Input.touchCount - 1].fingerId;
            r2d.gravityScale = 0;
        }
    }

    private void OnMouseUp()
    {
        fingerId = -1;
        r2d.gravityScale = 1f;
    }

    private void Start()
    {
        r2d = GetComponent<Rigidbody2D>();
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        if(fingerId != -1)
        {
            Touch t = GetTouch();
            Vector3 direction = Vector3.zero;
            if (Physics.Raycast(Camera.main.ScreenPointToRay(t.position), out RaycastHit hit, 10000f, 1 << 6))
            {
                direction = new Vector3(hit.point.x, hit.point.y, transform.position.z) - transform.position;
                // If the pull points against the current motion, the ball stops dead instead of
                // slowly turning around.
                if(Vector3.Dot(direction.normalized, r2d.velocity.normalized) < 0)
                {
                    r2d.velocity = Vector2.zero;
                }
                else
                {
                    // The force is proportional to distance at 100 per unit, e.g. a point 0.5
                    // units away gives 50.
                    r2d.AddForce(direction.normalized * direction.magnitude * 100, ForceMode2D.Force);
                }
            }
        }
    }

    public Touch GetTouch()
    {
        Touch t = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (fingerId == Input.touches[i].fingerId)
            {
                t = Input.touches[i];
                break;
            }
        }
        return t;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        audioSource.clip = clips[Random.Range(0, clips.Length)];
        audioSource.Play();
    }
}
