/*
 * Turns touch drags on this collider into Tuoluo rotation. A press sets the rotate speed to 0 and
 * records the touch's angle around the Tuoluo, and each moved touch rotates it by the change in
 * angle. On release, the last change becomes a rotate speed if the finger moved within the last
 * second.
 */
using UnityEngine;

public class TuoluoEdge : MonoBehaviour
{
    //陀螺引用
    public Tuoluo tuoluo;
    float beforeAngle=0;
    float pressedAngle;
    float deltaAngle;
    float passedTime;
    // Start is called before the first frame update
    void Start()
    {
     
    }


    // Update is called once per frame
    void Update()
    {

        // passedTime grows only once a drag has produced a nonzero change, and every movement
        // resets it, so it measures time since the last movement, capped at 1.
        if (deltaAngle != 0)
        {
          passedTime =   Mathf.Clamp(passedTime + Time.deltaTime,0f,1f);

        }
        
    }



    private void OnMouseDown()
    {

        tuoluo.SetRotateSpeed( 0f);

        passedTime = 0f;

        //记录按下时陀螺中心与此节点的夹角
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.touches[0].position),
            out hit, 10000.0f, (1 << 6)))
        {
 
            Vector3 direction = (new Vector3(hit.point.x, tuoluo.gameObject.transform.position.y, hit.point.z) - tuoluo.transform.position).normalized;
            float angle = Vector3.SignedAngle(Vector3.forward,direction,Vector3.up);
            if (angle<0)
            {
                // Angles are kept in 0 to 360 degrees: a signed angle of -90 becomes 270.
                angle =  360f + angle;
            }

            beforeAngle = angle;
            pressedAngle = angle;
        }       
    }


    private void OnMouseDrag()
    {
        RaycastHit hit;
        if (Input.touches[0].phase == TouchPhase.Moved
            && Physics.Raycast(Camera.main.ScreenPointToRay(Input.touches[0].position),
            out hit, 10000.0f, (1 << 6)))
        {
            Vector3 direction = (new Vector3(hit.point.x, tuoluo.gameObject.transform.position.y, hit.point.z) - tuoluo.transform.position).normalized;
            float angle = Vector3.SignedAngle(Vector3.forward, direction, Vector3.up);
            if (angle < 0)
            {
                angle = 360f + angle;
            }

            // DeltaAngle gives the shortest signed turn, so crossing 0 works: going from 350 to 10
            // gives 20, not -340.
            deltaAngle = Mathf.DeltaAngle(beforeAngle, angle);

            tuoluo.Rotate(deltaAngle);

            beforeAngle = angle;

            passedTime = 0f;
        }
    }

    private void OnMouseUp()
    {
        if (passedTime<1)
        {
            // Small last-frame turns are scaled down: 5 gives speed 0.5, 30 gives 30, and any
            // negative turn, such as -30, also takes this branch and gives -3.
            if (deltaAngle < 10f)
            {
                tuoluo.SetRotateSpeed(deltaAngle/10f);
            }
            else
            {
                tuoluo.SetRotateSpeed(deltaAngle);
            }
        }
        else
        {
            Debug.Log("超时");
        }


        passedTime = 0f;
        deltaAngle = 0f;
    }
}
