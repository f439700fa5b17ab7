/*
 * Keeps itself alive across scene loads and forwards app pause, resume and quit to Umeng Analytics
 * session calls.
 */
using UnityEngine;

public class UmengAndroidLifeCycleCallBack : MonoBehaviour {
    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            Umeng.Analytics.onPause();
        }
        else
        {
            Umeng.Analytics.onResume();
        }
    }

    void OnApplicationQuit()
    {
        Umeng.Analytics.onKillProcess();
    }
}
