using UnityEngine;

public class UmengManager : MonoBehaviour
{


    // Start is called before the first frame update
    void Start()
    {
     
#if UNITY_ANDROID
        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "FancyAR");
#endif
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
