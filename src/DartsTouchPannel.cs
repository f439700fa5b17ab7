/*
 * Turns a quick swipe on a UI panel into a dart throw. OnPointerDown records the first pointer and
 * where it pressed. Update counts how long that pointer stays down, capped at intervalTime.
 * OnPointerUp checks that the swipe was fast and long enough, then projects it onto layer 6 with a
 * raycast. On a hit, the old dart is destroyed, a new one is spawned from the prefab, and the Fly
 * coroutine carries it to the hit point. While flyCoroutine is non-null, no new throw starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
public class DartsTouchPannel : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public float intervalTime = 0.2f;   //滑动判定为飞镖任务的时间长
    private int fingerId = -1;          //当前触摸的手指
    private Vector2 pressedPosition;    //最开始触摸屏幕的位置
    private float passedTime;           //每次触摸的持续偏移时间，假如超过了intervalTime，那么滑动是不能作为飞镖的有效输入
    public GameObject feibiao;
    public GameObject feibiaoPrefab;
    private Coroutine flyCoroutine;
    public AudioSource flySound;
    public AudioSource hitPlane;

    public void OnPointerDown(PointerEventData eventData)
    {
        // Only the first pointer down is tracked; other fingers are ignored until fingerId is
        // reset to -1.
        if(fingerId == -1)
        {
            fingerId = eventData.pointerId;
            pressedPosition = eventData.position;
            passedTime = 0f;
        }
    }

    //触摸结束
    public void OnPointerUp(PointerEventData eventData)
    {
        if (fingerId == eventData.pointerId)
        {
            if (flyCoroutine == null)
            {
                // Update clamps passedTime to intervalTime, so a press held for the full interval
                // or longer fails this check.
                if (passedTime < intervalTime)
                {
                    Vector2 releasePosition = GetTouch().position;
                    float length = (releasePosition - pressedPosition).magnitude;           //按下和释放之间打了多远的屏幕距离
                    // The swipe must be longer than an eighth of the screen height, e.g. more than
                    // 135 pixels on a 1080-pixel-tall screen.
                    if (length > Screen.height / 8f)
                    {
                        //飞镖做准备
                        Vector2 currentDirection = releasePosition - new Vector2(Screen.width / 2, 0);        //从屏幕底部中央->释放点的向量
                        // The aim point keeps the swipe length but points from the bottom centre
                        // toward the release point, so every swipe is aimed as if thrown from the
                        // bottom middle.
                        Vector2 calculatedPosition = new Vector2(Screen.width / 2, 0) + currentDirection.normalized * length;       //投射屏幕位置，从底部中央朝释放点的方向，投射length的距离

                        // Only colliders on layer 6 are hit (mask 1 << 6 = 64); if nothing is hit,
                        // no dart is thrown.
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(calculatedPosition), out RaycastHit hitInfo, 100000f, 1 << 6)) //射线检测完成
                        {
                            Destroy(feibiao);
                            feibiao = Instantiate(feibiaoPrefab);
                            Vector3 hitPosition = hitInfo.point;
                            flyCoroutine = StartCoroutine(Fly(hitPosition, length));
                        }
                    }
                }
                else
                {
                    Debug.Log("超时");
                }
            }
            // The reset happens even when the throw was rejected, so the next press can be
            // tracked.
            fingerId = -1;
        }
    }

    private void Start()
    {
        Umeng.Analytics.PageBegin("飞镖");
    }


    IEnumerator Fly(Vector3 targetPosition, float length)
    {
        flySound.Play();
        float originEulerX = feibiao.transform.eulerAngles.x;
        Vector3 originPosition = feibiao.transform.position;

        float passedTime = 0;
        // Flight time grows with swipe length as length / 3840 seconds, clamped to 0.05–0.25; a
        // 540-pixel swipe takes about 0.14 s, and any swipe of 960 pixels or more takes 0.25 s.
        float maxTime = Mathf.Clamp(length / 1920f / 2, 0.05f, 0.25f);

        while(passedTime < maxTime)
        {
            // Rotation about X goes from its starting angle to 180 degrees while the position
            // moves linearly to the target.
            feibiao.transform.eulerAngles = new Vector3(Mathf.Lerp(originEulerX, 180, passedTime / maxTime), 0f, 0f);
            feibiao.transform.position = Vector3.Lerp(originPosition, targetPosition, passedTime / maxTime);
            yield return null;
            // The clamp lets the last frame reach exactly maxTime, which ends the loop.
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, maxTime);
        }
        feibiao.transform.eulerAngles = new Vector3(180, 0, 0);
        feibiao.transform.position = targetPosition;
        hitPlane.Play();
        // Clearing the handle lets OnPointerUp accept the next throw.
        flyCoroutine = null;
    }

    private void Update()
    {
        if(fingerId != -1)
        {
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, intervalTime);
        }
    }
    public Touch GetTouch()
    {
        // If no active touch matches fingerId, a default Touch is returned, and its position is
        // zero.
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

    private void OnDestroy()
    {
        Umeng.Analytics.PageEnd("飞镖");
    }
}
