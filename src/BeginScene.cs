/*
 * Loads saved progress into GlobalData and shows or hides one btn_adv object per level; each mode
 * method stores its level in the static GlobalData.level, which outlives the scene load, and opens
 * that level's scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BeginScene : MonoBehaviour {
    public GameObject[] btn_adv;

    public static BeginScene instance;
	// Use this for initialization
	void Start () {
        instance = this;
        GlobalData.level = PlayerPrefs.GetInt("level");

        for (int i = 0; i < btn_adv.Length; i++)
        {
            // PlayerPrefs returns 0 for a missing key, so a level with no saved "level"+i entry
            // shows its object, while a saved 1 hides it, e.g. "level2" set to 1 hides btn_adv[2].
            GlobalData.btn_id[i] = PlayerPrefs.GetInt("level" + i);

            if (i==0)
            {
                GlobalData.btn_id[i] = 1;
            }
            if (GlobalData.btn_id[i]==1)
            {
                btn_adv[i].SetActive(false);
            }
            else
            {
                btn_adv[i].SetActive(true);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    public void mode0()
    {
        GlobalData.level = 0;
        SceneManager.LoadScene("firework");
    }
    public void mode1()
    {
        GlobalData.level = 1;
        SceneManager.LoadScene("firework");
    }
    public void mode2()
    {
        GlobalData.level = 2;
        SceneManager.LoadScene("c1");
    }
    public void mode3()
    {
        GlobalData.level = 3;
        SceneManager.LoadScene("mode3");
    }
    public void mode4()
    {
        GlobalData.level = 4;
        SceneManager.LoadScene("mode4");
    }

}
