using UnityEngine;
using UnityEngine.UI;


public class GameInstance : MonoBehaviour
{

    public static GameInstance instance;//单例

    public LevelManager levelManager;
    public MainPageCanvas mainPageCanvas;
    //安全区域宽高

    public float safeDelta = 0;
    AndroidJavaObject androidJavaObject;
    public UmengManager umengManager;
    [HideInInspector]
    public int clickCount= 0;//统计点击的数量，在点击场景超过两次时调用插屏广告
    [HideInInspector]
    public bool isMute=false; 

    [HideInInspector]
    public bool isVibrate =true;

    void Awake()
    {
        if (null == instance)
        {
            //计算挖孔屏的尺寸
            safeDelta = Screen.currentResolution.height - Screen.safeArea.height;
            //设置游戏帧率
            Application.targetFrameRate = 60;
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    // Start is called before the first frame update
    void Start()
    {
       
#if UNITY_ANDROID
        androidJavaObject = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
#endif

    }



    // Update is called once per frame
    void Update()
    {

    }


    //设置震动
    public void Vibrate(string milliseconds)
    {
        if (isVibrate) 
        {
#if UNITY_ANDROID
                androidJavaObject?.Call("Vibrate", new object[] { milliseconds });
#endif
        }
    }

  
}
