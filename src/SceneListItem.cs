/*
 * Shows one game in the list from its SO_SceneList and routes taps. Free games go through the
 * shared click counter and full-screen ads. Ad-locked games go through the asset's rewarded-ad
 * counter, and a lock icon reflects that counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneListItem : MonoBehaviour
{
    [HideInInspector]
    public SO_SceneList so_SceneListItem;

    public Image icon;
    public Text gameName;
    public GameObject needMotivetion;
    public Button btn;

    // Start is called before the first frame update
    void Start()
    {
     

        btn.onClick.AddListener(Click);
        icon.sprite = so_SceneListItem.img;
        gameName.text = so_SceneListItem.gameName;
        icon.SetNativeSize();//按图片的尺寸设置
        // SetNativeSize resizes the image to the sprite's pixel size, then the icon is re-centred
        // in its parent.
        icon.GetComponent<RectTransform>().localPosition = Vector3.zero;
        CheckIfShowNeedMotivationIcon();
    }



    private void OnEnable()
    {
        // OnEnable also runs during Instantiate, before GameScenesContent assigns the asset, so
        // the null check skips that first call and Start fills the item later.
        if(null!= so_SceneListItem)
        {
            CheckIfShowNeedMotivationIcon();
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }



    /// <summary>
    /// 检测是否显示动机需求标志
    /// </summary>
    public void CheckIfShowNeedMotivationIcon()
    {
        if(so_SceneListItem.gameSceneType == SO_SceneList.GameSceneType.needMotivation)//需要动机
        {
            // The icon hides only for counter values 1 and 2, the range in which Click loads
            // without an ad; 0, and 3 or more, show it. Normal games leave it untouched.
            if(so_SceneListItem.MotivateAdsCount>=1 && so_SceneListItem.MotivateAdsCount <= 2)
            {
                needMotivetion.SetActive(false);
            }
            else
            {
              
                needMotivetion.SetActive(true);
            }
        }
    }



    public void Click()
    {
        if(so_SceneListItem.gameSceneType == SO_SceneList.GameSceneType.normal)
        {
            if(GameInstance.instance.clickCount<=2)
            {
                GameInstance.instance.clickCount++;
                GameInstance.instance.levelManager.LoadScene(so_SceneListItem.sceneName);
            }
            else
            {
                AdsManager.instance.FullScreenAds(so_SceneListItem);
            }
        }
        else if(so_SceneListItem.gameSceneType == SO_SceneList.GameSceneType.needMotivation)//需要动机
        {

            // Each unlocked tap raises the counter: 1 becomes 2, 2 becomes 3, and at 3 the next
            // tap asks for a rewarded ad, whose success sets it back to 1.
            if (so_SceneListItem.MotivateAdsCount >= 1 && so_SceneListItem.MotivateAdsCount <= 2)
            {
                so_SceneListItem.MotivateAdsCount++;
                GameInstance.instance.levelManager.LoadScene(so_SceneListItem.sceneName);
            }
            else
            {
                AdsManager.instance.RewardAds(so_SceneListItem);
            }
        }
    }


    private void OnDestroy()
    {
        btn.onClick.RemoveAllListeners();
    }
}
