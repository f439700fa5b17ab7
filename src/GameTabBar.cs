/*
 * Drives the in-game tab bar: a button back to StartScene, a collapsible config bar, and vibration
 * and sound toggles that write GameInstance's isVibrate and isMute flags.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameTabBar : MonoBehaviour
{
 
    public GameObject showConfigButton;
    public GameObject configBar;

    public Toggle shake;
    public Toggle sound;
    // Start is called before the first frame update
    void Start()
    {
      

    }


    // Update is called once per frame
    void Update()
    {
 
    }


    private void OnEnable()
    {
        // The toggles are reloaded from GameInstance on each enable, with sound shown as the
        // inverse of isMute.
        shake.isOn = GameInstance.instance.isVibrate;
        sound.isOn = !GameInstance.instance.isMute;
    }





    /// <summary>
    /// 点击回到菜单
    /// </summary>
    public void Finish()
    {
        // The config bar is collapsed before leaving so it starts closed the next time the tab bar
        // appears.
        HideConfigBar();
        GameInstance.instance.levelManager.LoadScene("StartScene");
    }

    /// <summary>
    /// 弹出菜单
    /// </summary>
    public void ShowConfigBar()
    {
        showConfigButton.SetActive(false);
        configBar.SetActive(true);
    }


    /// <summary>
    /// 收起菜单
    /// </summary>
    public void HideConfigBar()
    {
        showConfigButton.SetActive(true);
        configBar.SetActive(false);
    }


    public void ShakeValueChanged(bool isOn)
    {
        GameInstance.instance.isVibrate = isOn;
    }

    public void SoundValueChanged(bool isOn)
    {
        // Muting and unmuting set every currently loaded AudioSource to volume 0 or 1; sources in
        // scenes loaded later are muted by LevelManager after each load.
        GameInstance.instance.isMute =!isOn;
      
        if (GameInstance.instance.isMute)
        {
            AudioSource[] audioSources = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource item in audioSources)
            {
                item.volume = 0;
            }
        }
        else
        {
            AudioSource[] audioSources = GameObject.FindObjectsOfType<AudioSource>();
            foreach (AudioSource item in audioSources)
            {
                item.volume =1;
            }
        }
    }
 
}
