/*
 * Steers 2D gravity by device tilt. Gravity starts at zero in Awake, then each frame points along
 * the accelerometer's x and y with magnitude 9.8. On destroy, it is restored to straight down.
 */
using UnityEngine;

public class IronBallGravityController : MonoBehaviour
{
    public static IronBallGravityController instance;

    private void Awake()
    {
        instance = this;
        Physics2D.gravity = Vector2.zero;
        Umeng.Analytics.PageBegin("铁球");
    }

    void Start()
    {

    }

    void Update()
    {
        // Normalizing keeps the strength fixed at 9.8; a zero accelerometer vector normalizes to
        // zero, which leaves no gravity.
        Physics2D.gravity = ((Vector2)Input.acceleration).normalized * 9.8f;
    }

    private void OnDestroy()
    {
        instance = null;
        Physics2D.gravity = new Vector2(0, -9.8f);
        Umeng.Analytics.PageEnd("铁球");
    }
}
