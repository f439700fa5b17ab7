/*
 * Lets a finger drag a hanging ball around a fixed center while it stays on a circle of constant
 * radius, and draws a line from the ball to that center. OnMouseDown claims a finger and snaps the
 * ball onto the circle. Update then pulls it toward the touched point, limited to 50 degrees
 * either side of straight down, and freezes it once it is close. OnMouseUp hands the ball back to
 * gravity. The fingerId field links these handlers to GetTouch, which finds that finger's touch
 * each frame.
 */
using System.Collections;
using UnityEngine;

public class NewtonBall : MonoBehaviour
{
    private Rigidbody r;
    private Vector3 targetPosition;
    public GameObject center;
    /// <summary>
    /// Radius measured once in Start; every drag target lies on a circle of this radius around the
    /// center.
    /// </summary>
    private float distance;
    public float lineDelta;
    private LineRenderer lr;
    /// <summary>
    /// -1 means no finger holds the ball; OnMouseDown sets it and OnMouseUp clears it.
    /// </summary>
    private int fingerId = -1;
    private AudioSource audioSource;

    // Use this for initialization
    void Start()
    {
        lr = GetComponent<LineRenderer>();
        r = GetComponent<Rigidbody>();
        distance = Vector3.Distance(transform.position, center.transform.position);
        audioSource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (-1 != fingerId)
        {
            // Velocity is cleared every frame while held, so the ball moves only by this frame's
            // force and builds up no momentum.
            r.velocity = Vector3.zero;
            Touch touch = GetTouch();
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            RaycastHit hit;
            // The ray tests only layer 6; if it hits nothing, the ball keeps whatever state it had
            // last frame.
            if (Physics.Raycast(ray, out hit, 10000f, 1 << 6))
            {
                // 获取小球到中心的单位向量
                Vector3 normalized = (new Vector3(hit.point.x, hit.point.y, center.transform.position.z) - center.transform.position).normalized;
                float angle = Vector3.SignedAngle(Vector3.down, normalized, Vector3.forward); //当小球指向正下方时角度为0
                // Example: an angle of -72 gives a sign of -1, so the direction becomes straight
                // down turned by -50 degrees about z. An angle of 0 never reaches the division.
                if (Mathf.Abs(angle) > 50) normalized = Quaternion.Euler(0, 0, 50 * (angle / Mathf.Abs(angle))) * Vector3.down;

                Vector3 pointOnCircle = center.transform.position + normalized * distance; //圆上的目标位置
                // Farther than 0.1 units, the ball is pushed and the method returns early so it
                // stays non-kinematic; within 0.1 units it is made kinematic and stays in place.
                if (Vector3.Distance(pointOnCircle, transform.position) > 0.1f)
                {
                    r.isKinematic = false;
                    // Example: at 60 frames per second, deltaTime is about 0.0167, so the force is
                    // about 16,700 toward the target.
                    r.AddForce((pointOnCircle - transform.position).normalized * 1000000f * Time.deltaTime, ForceMode.Force);
                    return;
                }
                r.isKinematic = true;
            }
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        audioSource.Play();
    }

    // Late update
    void LateUpdate()
    {
        // The line starts lineDelta units from the ball, toward the center, and ends at the
        // center.
        lr.SetPosition(0, transform.position + (center.transform.position - transform.position).normalized * lineDelta);
        lr.SetPosition(1, center.transform.position);
    }

    //触摸到
    void OnMouseDown()
    {
        if (-1 == fingerId)
        {
            r.velocity = Vector3.zero;
            r.useGravity = false;
            // Takes the finger id of the last touch in Input.touches as the one that pressed the
            // ball.
            fingerId = Input.touches[Input.touchCount - 1].fingerId;
            Touch touch = GetTouch();
            Ray ray = Camera.main.ScreenPointToRay(touch.position);
            if (Physics.Raycast(ray, out RaycastHit hit, 10000f, 1 << 6))
            {
                Vector3 normalized = (new Vector3(hit.point.x, hit.point.y, center.transform.position.z) - center.transform.position).normalized;
                // The ball snaps straight onto the circle with no angle limit; the next Update
                // pulls it back inside the 50 degree range.
                transform.position = center.transform.position + normalized * distance;
                // Subtracting the outward direction moves toward the center, so this start point
                // matches the one LateUpdate computes.
                lr.SetPosition(0, transform.position - normalized * lineDelta);
                lr.SetPosition(1, center.transform.position);
            }
        }
    }

    //不触摸到
    void OnMouseUp()
    {
        // Clearing isKinematic and restoring gravity lets the ball swing freely from wherever it
        // was released.
        r.isKinematic = false;
        r.useGravity = true;
        fingerId = -1;
    }

    IEnumerator MultiG()
    {
        r.mass = 10;
        yield return new WaitForSeconds(0.5f);
        r.mass = 1;
    }

    public Touch GetTouch()
    {
        // If no touch has the stored finger id, the default Touch is returned, with a position of
        // zero.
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
