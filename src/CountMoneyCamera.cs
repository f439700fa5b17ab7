using UnityEngine;

public class CountMoneyCamera : MonoBehaviour
{
    public AudioSource[] sources;
    public AudioClip beginCount;
    public AudioClip fly;

    // Start is called before the first frame update
    void Start()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("数钱");
#endif
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void PlayStart()
    {
        for (int i = 0; i < sources.Length; i++)
        {
            if (!sources[i].isPlaying)
            {
                sources[i].clip = beginCount;
                sources[i].Play();
                return;
            }
        }
    }

    public void PlayFly()
    {
        for (int i = 0; i < sources.Length; i++)
        {
            if (!sources[i].isPlaying)
            {
                sources[i].clip = fly;
                sources[i].Play();
                return;
            }
        }
    }

    private void OnDestroy()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("数钱");
#endif
    }
}
