/*
 * Holds the main UI references used by other scripts. At start, it moves the background's top edge
 * and the whole tab bar down by GameInstance.safeDelta to clear a screen cutout.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPageCanvas : MonoBehaviour
{
    public GameScenesContent gameScenesContent;

    public GameObject mainBg;
    public GameObject gameTabBar;

    public GameObject mainConfig;


    // Start is called before the first frame update
    void Start()
    {

        RectTransform mainBg_rect = mainBg.GetComponent<RectTransform>();
        mainBg_rect.offsetMax = new Vector2(mainBg_rect.offsetMax.x, mainBg_rect.offsetMax.y - GameInstance.instance.safeDelta);

        RectTransform tabBar_rect = gameTabBar.GetComponent<RectTransform>();
        // Lowering offsetMax and offsetMin by the same amount moves the tab bar without resizing
        // it, while mainBg only loses height at the top.
        tabBar_rect.offsetMax = new Vector2(tabBar_rect.offsetMax.x, tabBar_rect.offsetMax.y - GameInstance.instance.safeDelta);
        tabBar_rect.offsetMin = new Vector2(tabBar_rect.offsetMin.x, tabBar_rect.offsetMin.y - GameInstance.instance.safeDelta);

    }



    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// 展示主设置
    /// </summary>
    public void ShowMainConfig()
    {
        mainConfig.SetActive(true);
    }

}
