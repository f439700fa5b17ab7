using UnityEngine;

public class YanHuaTemp : MonoBehaviour
{
    private void Start()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("烟花");
#endif
    }

    private void Update()
    {
    }

    private void OnDestroy()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("烟花");
#endif
    }
}
