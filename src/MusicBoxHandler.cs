using UnityEngine;

public class MusicBoxHandler : MonoBehaviour
{
    private int fingerId = -1;
    private Vector2 centerPositionInScreen;
    private float pressedAngle;
    private float deltaAngle;
    private float passedTime;
    private float passedAngle;
    public MusicBoxTop top;
    public GameObject center;
    void Start()
    {
        centerPositionInScreen = Camera.main.WorldToScreenPoint(center.transform.position);
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("音乐盒");
#endif
    }

    void Update()
    {
        if (fingerId != -1)
        {
            Touch t = GetTouch();
            if (t.phase == TouchPhase.Moved)
            {
                passedTime = 0;
                float current = Vector2.SignedAngle(Vector2.up, t.position - centerPositionInScreen);
                if (current < 0)
                {
                    current += 360;
                }
                deltaAngle = current - pressedAngle;
                if (deltaAngle >= 300)
                {
                    deltaAngle = current - pressedAngle - 360;
                }
                else if (deltaAngle <= -300)
                {
                    deltaAngle = current + 360 - pressedAngle;
                }
                pressedAngle = current;
                transform.Rotate(Vector3.forward, deltaAngle);
                passedAngle += Mathf.Abs(deltaAngle);
            }
        }
        else
        {
            transform.Rotate(Vector3.forward, deltaAngle * 100 * Time.deltaTime);
        }
        passedTime = Mathf.Clamp(Time.deltaTime + passedTime, 0, 0.5f);
        if (passedTime >= 0.5f)
        {
            deltaAngle = Mathf.Clamp(deltaAngle, -1, 1);
            deltaAngle = Mathf.MoveTowards(deltaAngle, 0, 0.5f * Time.deltaTime);
        }
        top.speed = Mathf.Clamp(deltaAngle, -0.25f, 0.25f);
        if (passedAngle > 45 && deltaAngle < 0)
        {
            passedAngle = 0;
            top.PlaySound();
        }
        else if (passedAngle > 45 && deltaAngle > 0)
        {
            passedAngle = 0;
            top.ReversetPlaySound();
        }
    }

    private void OnMouseDown()
    {
        if (fingerId == -1)
        {
            passedTime = 0;
            fingerId = Input.touches[Input.touchCount - 1].fingerId;
            Touch t = GetTouch();
            pressedAngle = Vector2.SignedAngle(Vector2.up, t.position - centerPositionInScreen);
            if (pressedAngle < 0)
            {
                pressedAngle += 360;
            }
        }
    }

    private void OnMouseUp()
    {
        fingerId = -1;
        passedTime = 0.5f;
    }

    public Touch GetTouch()
    {
        Touch t = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
            {
                t = Input.touches[i];
                break;
            }
        }
        return t;
    }

    private void OnDestroy()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("音乐盒");
#endif
    }
}
