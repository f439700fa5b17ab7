/*
 * Drives a zipper pull by drag. While dragged, the pointer's angle around the centre scrubs the
 * Rotate animation, and a raycast at the pointer moves the pull between the start and end markers.
 * The pull's height becomes a progress ratio that scrubs the zipper. At 0.65 or more, the pull is
 * destroyed, the zipper flies and the scene ruler plays the zipper.
 */
using UnityEngine;

public class ZipperController : MonoBehaviour
{
    public GameObject startPosition;
    public GameObject endPosition;
    public GameObject zipperControllerCenter;
    public GameObject goDown;
    public GameObject goUp;
    private Animator animator;

    public Zipper zipper;
    private void OnMouseDown()
    {
        animator.SetBool("isRotating", true);
    }

    private void OnMouseUp()
    {
        animator.SetBool("isRotating", false);
    }

    private void OnMouseDrag()
    {
        Vector2 centerOnScreen = Camera.main.WorldToScreenPoint(zipperControllerCenter.transform.position);
        Vector2 mousePosition = Input.mousePosition;
        // The angle is measured from straight down, from -180 to 180, with counterclockwise
        // positive.
        float angle = Vector2.SignedAngle(Vector2.down, (mousePosition- centerOnScreen).normalized);
        float playTime = 0;
        if(angle == 0)
        {
            playTime = 0;
        }
        else if(angle < 0f)
        {
            // Negative angles map to 0 through 0.5, e.g. -90 gives 0.25.
            playTime = Mathf.Abs(angle / 360);
        }
        else if(angle > 0)
        {
            // Positive angles map from 1 down to 0.5, e.g. 90 gives 270 / 360 = 0.75, so one full
            // circle covers one animation loop.
            playTime = Mathf.Lerp(360f, 180, angle / 180) / 360;
        }

        animator.Play("Rotate", 0, playTime);

        // No layer mask is used, so any collider can be hit.
        if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit, 10000f))
        {
            // Only hits lying between 0.05 below the start marker and 0.07 above the end marker
            // move the pull.
            if (hit.point.y < startPosition.transform.position.y - 0.05f && hit.point.y > endPosition.transform.position.y + 0.07f)
            {
                // Dead zone: the pull follows only when the pointer is more than 0.04 below it or
                // more than 0.06 above it, and then it stays at that offset.
                if (gameObject.transform.position.y - hit.point.y > 0.04f)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, hit.point.y + 0.04f, gameObject.transform.position.z);
                    float totalDistance = startPosition.transform.position.y - endPosition.transform.position.y;
                    float currentDistance = startPosition.transform.position.y - gameObject.transform.position.y;

                    // The ratio is how far down the track the pull is, e.g. a 1.0-tall track with
                    // the pull 0.5 below the start gives 0.5.
                    float ratio = currentDistance / totalDistance;
                    zipper.Play(ratio);
                    if (ratio >= 0.65f)
                    {
                        // Destroy takes effect after this frame's updates, so the calls below
                        // still run.
                        Destroy(gameObject);
                        zipper.Fly();
                        ZipperSceneRuler.instance.PlayZipper();
                    }
                }
                else if (gameObject.transform.position.y - hit.point.y < -0.06f)
                {
                    gameObject.transform.position = new Vector3(gameObject.transform.position.x, hit.point.y - 0.06f, gameObject.transform.position.z);
                    float totalDistance = startPosition.transform.position.y - endPosition.transform.position.y;
                    float currentDistance = startPosition.transform.position.y - gameObject.transform.position.y;

                    float ratio = currentDistance / totalDistance;
                    zipper.Play(ratio);
                    if (ratio >= 0.65f)
                    {
                        Destroy(gameObject);
                        zipper.Fly();
                        ZipperSceneRuler.instance.PlayZipper();
                    }
                }
            }
        }
    }

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    void Update()
    {
    }
}
