using UnityEngine;
using UnityEngine.UI;




public class ZipperSceneRuler : MonoBehaviour
{
    public static ZipperSceneRuler instance;

    public GameObject zipperPrefab;

    int count = 0;

    public Text text;

    public AudioSource zip;
    public AudioSource zipper;
    private void Awake()
    {
        instance = this;

    }

    // Start is called before the first frame update
    void Start()
    {
#if UNITY_ANDROID
        Umeng.Analytics.PageBegin("拉链");
#endif
    }


    // Update is called once per frame
    void Update()
    {
        
    }


    public void PlayZip()
    {
        if (!zip.isPlaying)
        {
            zip.Play();
        }
    }


    public void PlayZipper()
    {
        if (!zipper.isPlaying)
        {
            zipper.Play();
        }
    }


    /// <summary>
    /// 生成拉链
    /// </summary>
    public void Spawn()
    {
        Instantiate(zipperPrefab);
        count++;
        text.text = count.ToString();

        //文字调用动画
        text.gameObject.GetComponent<Animator>().SetTrigger("Out");
    }



    private void OnDestroy()
    {
        instance = null;
#if UNITY_ANDROID
        Umeng.Analytics.PageEnd("拉链");
#endif
    }
}
