/*
 * Turns a dial by finger drag and drives its gears from it. OnMouseDown binds the newest touch and
 * records its angle around the dial's screen position. Update turns finger movement into
 * readAngleDelta, which OnMouseDrag applies to every gear; the delta drops to zero after
 * timeLimite seconds without movement. On release, Slide keeps dial and gears spinning at a
 * decaying speed, and clicks play from the first idle AudioSource as rotation accumulates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Handler : MonoBehaviour
{
    public AudioSource[] audioSource;

    //手指id
    int fingerId = -1;
    //物体在屏幕坐标系上的位置
    Vector2 gameObjectScreenPosition;
    //表针转动时刻让机械臂转动的最大量
    public float timeLimite;
    //表针已转动时间
    float passedTime;
    //记录上一帧转动物体的角度
    float beforeRealAngle;
    //表针结束转动后机械臂转动动画的转动度数
    float slideAngle = 0;
    //该表针控制的齿轮组
    public Gear[] gears;
    //读取的每次转动的角度
    float readAngleDelta = 0;
    //转动了的角度
    float totalAngleDelta = 0;

    //开始拖动时
    void OnMouseDown()
    {
        slideAngle = 0;

        // The last touch in the array is taken as the one that pressed the dial, and GetTouch then
        // follows it by fingerId.
        fingerId = Input.touches[Input.touchCount - 1].fingerId;
        //world空间里物体的位置转换为屏幕上物体的位置
        gameObjectScreenPosition = Camera.main.WorldToScreenPoint(transform.position);
        passedTime = 0;
        //实际转动的角度
        beforeRealAngle = GetRealAngle();

        totalAngleDelta = 0f;
    }

    //手指滑动时松开
    void OnMouseUp()
    {
        Debug.Log(readAngleDelta);
        // The last per-frame delta sets the release speed. For example, a delta of 4 degrees gives
        // 120 degrees per second, which shrinks by 2 each frame and stops after 60 frames.
        slideAngle = readAngleDelta * 30;
        StartCoroutine(Slide(Mathf.Abs(readAngleDelta) / 2f));
        fingerId = -1;

        totalAngleDelta = 0f;
    }

    //当鼠标拖动时，就是点击仪表并移动鼠标时
    void OnMouseDrag()
    {
        //表针的转动
        transform.eulerAngles = new Vector3(0, GetRealAngle(), 0);
        //机械手跟随表针转动
        for (int i = 0; i < gears.Length; i++)
        {
            gears[i].Rotate(readAngleDelta);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        Umeng.Analytics.PageBegin("齿轮");
    }

    // Update is called once per frame
    void Update()
    {
        if (fingerId != -1)
        {
            var touch = GetTouch();
            if (touch.phase == TouchPhase.Moved)
            {
                // DeltaAngle returns the shortest signed step, so crossing the 0/360 boundary
                // gives a small delta instead of nearly 360.
                readAngleDelta = Mathf.DeltaAngle(beforeRealAngle, GetRealAngle());
                // Clamping at 15 means one large jump produces a single click before the counter
                // restarts at zero.
                totalAngleDelta = Mathf.Clamp(totalAngleDelta + Mathf.Abs(readAngleDelta), 0f, 15f);
                if (totalAngleDelta >= 15f)
                {
                    PlaySound();
                    totalAngleDelta = 0f;
                }
                beforeRealAngle = GetRealAngle();
                passedTime = 0;
            }
            else
            {
                passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, timeLimite);
                // Because passedTime is clamped to timeLimite, equality is reached exactly once
                // the finger has held still that long.
                if (passedTime == timeLimite)
                {
                    readAngleDelta = 0f;
                }
            }
        }
    }

    //拿到当前手指的touch
    public Touch GetTouch()
    {
        Touch t = new Touch();
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.touches[i].fingerId == fingerId)
                t = Input.touches[i];
        }
        return t;
    }
    
    /// <summary>
    /// Measures the finger's direction from the dial's screen point, clockwise from screen up, in 0
    /// to 360. A finger to the right gives 90 and one to the left gives 270.
    /// </summary>
    float GetRealAngle()
    {
        var selfTouch = GetTouch();

        Vector2 target = selfTouch.position;
        gameObjectScreenPosition = Camera.main.WorldToScreenPoint(transform.position);
        Vector2 relativePosition = (target - gameObjectScreenPosition).normalized;
        float angle = Vector2.SignedAngle(Vector2.up, relativePosition);
        float realAngle = 0;
        if (angle < 0)
            realAngle = -angle;
        else if (angle > 0)
            realAngle = (360 - angle);
        return realAngle;
    }

    IEnumerator Slide(float gravity)
    {
        while (slideAngle != 0)
        {
            float slideDeltaAngle = slideAngle * Time.deltaTime;
            // While sliding, a click plays every 10 degrees instead of the 15 used while dragging.
            totalAngleDelta = Mathf.Clamp(totalAngleDelta + Mathf.Abs(slideDeltaAngle), 0f, 10f);
            if (totalAngleDelta >= 10f)
            {
                PlaySound();
                totalAngleDelta = 0f;
            }
            transform.Rotate(Vector3.up, slideDeltaAngle);
            for (int i = 0; i < gears.Length; i++)
            {
                gears[i].Rotate(slideDeltaAngle);
            }
            slideAngle = Mathf.MoveTowards(slideAngle, 0f, gravity);
            yield return null;
        }
    }

    public void PlaySound()
    {
        for (int i = 0; i < audioSource.Length; i++)
        {
            var source = audioSource[i];
            if (!source.isPlaying)
            {
                source.Play();
                GameInstance.instance.Vibrate("150");
                break;
            }
        }
    }

    private void OnDestroy()
    {
        Umeng.Analytics.PageEnd("齿轮");
    }
}
