using UnityEngine;

public class Tuoluo : MonoBehaviour
{
    public float rotateSpeed;
    public AudioSource source;

    void Start()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("陀螺");
#endif
    }

    void Update()
    {
        rotateSpeed = Mathf.MoveTowards(rotateSpeed, 0, 0.001f);
        transform.Rotate(Vector3.up, 360 * Mathf.Clamp(rotateSpeed, -5, 5) * Time.deltaTime);
        if (source.isPlaying)
        {
            if (rotateSpeed >= 3)
            {
                if (source.time > 3.8f)
                {
                    source.time = 0.3f;
                }
            }
            else
            {
                source.Stop();
            }
        }
    }

    public void SetRotateSpeed(float value)
    {
        rotateSpeed = value;
        if (rotateSpeed >= 3)
        {
            source.Play();
        }
        else
        {
            source.Stop();
        }
    }

    public void Rotate(float angle)
    {
        transform.Rotate(Vector3.up, angle);
    }

    private void OnDestroy()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("陀螺");
#endif
    }
}
