/*
 * Builds the paged game list from the assigned SO_SceneList assets, twenty items per page prefab,
 * and picks random normal games. Item taps and random picks share GameInstance's click counter,
 * which sends the fourth load to a full-screen ad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameScenesContent : MonoBehaviour
{
 
    public SO_SceneList[] soSceneList;

    public GameObject pagePrefab;
    public GameObject itemPrefab;
 

    // Start is called before the first frame update
    void Start()
    {
     

    }


    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        //首先清除已有页面
        for (int i = 0; i < transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount stays fixed during this
            // loop and indexing by i reaches every old page.
            Destroy(transform.GetChild(i).gameObject);
        }




        int pageCount;
        // Page count is the item count divided by 20, rounded up: 45 items give 2 with remainder
        // 5, so 3 pages; 0 items give no pages.
        if (soSceneList.Length % 20 > 0)
        {
            pageCount = soSceneList.Length / 20 + 1;
        }
        else
        {
            pageCount = soSceneList.Length / 20;
        }



        for (int i = 0; i < pageCount; i++)
        {
            GameObject page = Instantiate(pagePrefab, transform);
            int count = 0;
            // count is the exclusive end index of this page: with 45 items, page 0 ends at 20,
            // page 1 at 40, and page 2, where (45-40)/20 is 0, at 45.
            if ((soSceneList.Length - i * 20) / 20 > 0)
            {
                count = (i + 1) * 20;
            }
            else
            {
                count = soSceneList.Length;
            }


            for (int j = i * 20; j < count; j++)
            {
                GameObject game = Instantiate(itemPrefab, page.transform);
                game.GetComponent<SceneListItem>().so_SceneListItem = soSceneList[j];
            }

        }
    }


    /// <summary>
    /// 从普通场景中随机加载一个
    /// </summary>
    public void LoadRandomScene()
    {
        SceneListItem[] sceneListItems = transform.GetComponentsInChildren<SceneListItem>();

        List<SO_SceneList> list = new List<SO_SceneList>();
        for (int i = 0; i < sceneListItems.Length; i++)
        {

            SO_SceneList so_SceneList = sceneListItems[i].so_SceneListItem;

            if(so_SceneList.gameSceneType == SO_SceneList.GameSceneType.normal)//符合随机条件
            {
                list.Add(so_SceneList);

            }

        }

        // Expects at least one normal item among the children; Random.Range with int arguments
        // excludes the upper bound, so every list index can be picked.
        SO_SceneList randomScene = list[Random.Range(0, list.Count)];

        if (GameInstance.instance.clickCount<=2)
        {
            GameInstance.instance.clickCount++;
            GameInstance.instance.levelManager.LoadScene(randomScene.sceneName);
        }
        else
        {
            AdsManager.instance.FullScreenAds(randomScene);
        }
    }
}
