/*
 * Loads scenes asynchronously while the loading object is shown. When a load completes, it
 * reapplies the mute setting and switches the main canvas between the start-scene background and
 * the in-game tab bar.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class LevelManager : MonoBehaviour
{
    public GameObject loading;//进度条

    AsyncOperation op;

    // Start is called before the first frame update
    void Start()
    {
     

     
    }

    // Update is called once per frame
    void Update()
    {


    }

    /// <summary>
    /// 切换场景
    /// </summary>
    /// <param name="sceneName"></param>
    public void LoadScene(string sceneName)
    {
        loading.SetActive(true);

        op = SceneManager.LoadSceneAsync(sceneName);


        op.completed += Op_completed;
    }

    private void Op_completed(AsyncOperation obj)
    {
        loading.SetActive(false);

        //判断静音
        if (GameInstance.instance.isMute)
        {
            // A new scene's AudioSources start at their own volumes, so muting is applied again
            // after every load.
            AudioSource[] audioSources= GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource item in audioSources)
            {
                item.volume = 0;
            }
        }


        // Any scene other than StartScene counts as a game: the background is hidden and the tab
        // bar shown.
        if (SceneManager.GetActiveScene().name.Equals("StartScene"))
        {
            GameInstance.instance.mainPageCanvas.mainBg.SetActive(true);
            GameInstance.instance.mainPageCanvas.gameTabBar.SetActive(false);
        }
        else
        {
            GameInstance.instance.mainPageCanvas.mainBg.SetActive(false);
            GameInstance.instance.mainPageCanvas.gameTabBar.SetActive(true);
        }
        op.completed -= Op_completed;
    }

}
