/*
 * Registers the scene's instance and stretches the background to the screen height; GlobalData
 * carries the chosen level and per-level flags between scenes in static fields.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameScene : MonoBehaviour {
    public static GameScene instance;

    public Sprite[] spritesFore;
    public Sprite[] spitesBg;

    public GameObject background;
    public GameObject foreground;
    public Text t;
    // Use this for initialization
    void Start () {
        instance = this;
        switch (GlobalData.level)
        {
            case 0:

                break;
            case 1:
                
                break;
            case 2:

                break;
            case 3:

                break;
            default:
                break;
        }
        // Keeps the width and reads screenSize.y from GameManager, whose Awake must already have
        // set its instance.
        background.GetComponent<RectTransform>().sizeDelta = new Vector2(background.GetComponent<RectTransform>().sizeDelta.x,GameManager.instance.screenSize.y);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void openBgPanel()
    {
    }

    public void QuitGame()
    {
        SceneManager.LoadScene("Entance");
    }
}

public class GlobalData
{
    public static int level=0;
    /// <summary>
    /// Defaults until BeginScene reloads them from PlayerPrefs.
    /// </summary>
    public static int[] btn_id = { 1,0,0,0,0};
}
