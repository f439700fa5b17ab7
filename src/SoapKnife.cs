/*
 * Moves the knife on the ground plane toward a target set by the touch panel, turning its yaw
 * between 75 and 105 degrees to follow the finger's screen x. Contact with a ball drops its speed
 * to 0.3, which then recovers toward 1. On Start it registers itself with the scene's touch panel.
 */
using UnityEngine;

public class SoapKnife : MonoBehaviour
{
    [HideInInspector] public Vector2 targetPosition;
    public GameObject[] knifePositions;
    [HideInInspector] public float moveSpeed = 1f;
    /// <summary>
    /// -1 means no finger position has been given, so the rotation is left alone.
    /// </summary>
    [HideInInspector] public float ScreenXPosition = -1f;

    private Vector3 eulerAngle;
    private float safeWidth;

    void Start()
    {
        targetPosition = new Vector2(transform.position.x, transform.position.z);
        eulerAngle = transform.eulerAngles;
        safeWidth = Screen.safeArea.width;
        // Start runs only when this component is first enabled, so a knife that begins disabled
        // registers only once it is turned on.
        GameObject.Find("TouchPannel").GetComponent<SoapTouchPannel>().soapKnife = this;
    }

    void Update()
    {
        // Example: after dropping to 0.3, speed takes 14 frames to return to 1 (0.7 divided by
        // 0.05).
        moveSpeed = Mathf.MoveTowards(moveSpeed, 1, 0.05f);
    }

    void LateUpdate()
    {
        // At most 0.1 units per frame at full speed, and 0.03 just after a ball hit.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(targetPosition.x, transform.position.y, targetPosition.y), moveSpeed * 0.1f);
        if (-1 != ScreenXPosition)
        {
            // Example: a touch at half the safe-area width gives t of 0.5, so the target yaw is 90
            // degrees.
            float t = Mathf.Clamp(ScreenXPosition / safeWidth, 0, 1); //把手指触摸的屏幕x位置限制在0-1
            // Each euler component turns by at most 1 degree per frame.
            transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, new Vector3(eulerAngle.x, Mathf.Lerp(75, 105, t), eulerAngle.z), 1f);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            moveSpeed = 0.3f;
        }
    }

    public void MoveToLine(int index)
    {
        // Index 0 snaps to the full start position and rotation; other indexes change only the
        // height.
        if (0 == index)
        {
            transform.position = knifePositions[index].transform.position;
            transform.eulerAngles = eulerAngle;
        }
        else
        {
            transform.position = new Vector3(transform.position.x, knifePositions[index].transform.position.y, transform.position.z);
        }
    }
}
