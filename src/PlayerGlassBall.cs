/*
 * Controls the player's glass ball. A touch on the ball makes the body kinematic, and Update then
 * slides it toward where the finger points on layer 6 inside the range box. Release turns physics
 * back on and fires an impulse toward the release point. LateUpdate holds the shadow and glass
 * child steady. HideWall clears canbeDrag, and DoReposition sets it again after lifting the ball
 * back to its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerGlassBall : MonoBehaviour
{
    public GameObject shadow;
    public GameObject glass;
    private Vector3 glassEuler;
    public Rigidbody r;
    public float y;
    private Vector3 targetPosition;
    private float moveSpeed;
    /// <summary>
    /// Id of the finger dragging the ball, or -1 when there is none.
    /// </summary>
    private int fingerId = -1;
    [HideInInspector] public bool canbeDrag = true;
    public float forceMulti;
    public GameObject startPosition;
    public BoxCollider range;
    public SphereCollider sphereCollider;

    void Start()
    {
        glassEuler = glass.transform.eulerAngles;
    }

    void Update()
    {
        
        if(fingerId != -1 && canbeDrag)
        {
            Touch t = GetTouch();
            RaycastHit hit;
            // The target moves only on frames where the finger moves; a finger held still keeps
            // the last target.
            if(t.phase == TouchPhase.Moved)
            {
                if (Physics.Raycast(Camera.main.ScreenPointToRay(t.position), out hit, 10000, 1 << 6))
                {
                    // Points outside range leave the target unchanged, so the ball stops at the
                    // last point inside the box.
                    if(range.bounds.Contains(hit.point))
                    {
                        // Each new target resets the step to 0.1 units per frame; the step then
                        // grows by deltaTime each frame up to 1, e.g. about 0.1, 0.117, 0.133 at
                        // 60 fps.
                        moveSpeed = 0.1f;
                        targetPosition = new Vector3(hit.point.x, transform.position.y, hit.point.z);
                    }
                }
            }
            // MoveTowards never overshoots, so the ball settles exactly on the target.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, moveSpeed);
            moveSpeed = Mathf.Clamp(moveSpeed + Time.deltaTime, 0, 1f);
        }
    }

    private void LateUpdate()
    {
        shadow.transform.position = new Vector3(transform.position.x, y, transform.position.z);
        shadow.transform.eulerAngles = Vector3.zero;
        glass.transform.eulerAngles = glassEuler;
    }

    public void OnMouseDown()
    {
        if (fingerId == -1&&canbeDrag)
        {
            fingerId = Input.touches[Input.touchCount - 1].fingerId;
            r.isKinematic = true;
            r.useGravity = false;
            // The target starts at the current position, so the ball does not jump before the
            // finger moves.
            targetPosition = transform.position;
        }
    }


    public void OnMouseUp()
    {
        if (canbeDrag)
        {
            r.isKinematic = false;
            r.useGravity = true;
            Touch t = GetTouch();
            RaycastHit hit;
            // If the ray misses layer 6, physics is still restored but no throw impulse is added.
            if (Physics.Raycast(Camera.main.ScreenPointToRay(t.position), out hit, 10000, 1 << 6))
            {
                // Inside the box, the throw aims at the release point; outside it, the throw aims
                // at the last target set in Update.
                if (range.bounds.Contains(hit.point))
                {
                    targetPosition = new Vector3(hit.point.x, transform.position.y, hit.point.z);
                    Vector3 force = targetPosition - transform.position;
                    // The impulse equals the offset times forceMulti, because the normalized
                    // offset times its magnitude is the offset itself.
                    r.AddForce(force.normalized * force.magnitude * forceMulti, ForceMode.Impulse);
                }
                else
                {
                    Vector3 force = targetPosition - transform.position;
                    r.AddForce(force.normalized * force.magnitude * forceMulti, ForceMode.Impulse);
                }
            }
            fingerId = -1;
        }
    }

    public Touch GetTouch()
    {
        Touch t = new Touch();
        for(int i = 0; i < Input.touchCount; i++)
        {
            if(fingerId == Input.touches[i].fingerId)
            {
                t = Input.touches[i];
                break;
            }
        }
        return t;
    }

    public void Reposition()
    {
        GlassBallSceneRuler.instance.Reposition.SetActive(false);
        StartCoroutine(DoReposition());
    }

    IEnumerator DoReposition()
    {
        // The collider stays off during the move, so the ball passes through other objects.
        sphereCollider.enabled = false;

        float passedTime = 0;
        r.velocity = Vector3.zero;
        r.useGravity = false;
        r.isKinematic = true;
        // The lerp starts one unit above the current position, so the first frame lifts the ball,
        // which then moves to the start over 0.5 seconds.
        Vector3 raisedPosition = new Vector3(transform.position.x, transform.position.y + 1f, transform.position.z);
        while (passedTime < 0.5f)
        {
            transform.position = Vector3.Lerp(raisedPosition, startPosition.transform.position, passedTime / 0.5f);
            yield return null;
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 0.5f);
        }
        transform.position = startPosition.transform.position;
        sphereCollider.enabled = true;
        // After a 0.1-second wait with the collider back on, physics resumes, dragging is allowed
        // again and hideWall is shown for the next shot.
        yield return new WaitForSeconds(0.1f);
        r.useGravity = true;
        r.isKinematic = false;
        canbeDrag = true;
        GlassBallSceneRuler.instance.hideWall.SetActive(true);
    }
}
