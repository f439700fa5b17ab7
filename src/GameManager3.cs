/*
 * Each frame, for each of the first three touches, spawns the firework selected in fireworkType
 * when the touch begins and destroys it after 6 seconds; backToMain loads the "Entance" scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager3 : MonoBehaviour {
    public int distance = 500;

    public static GameManager3 instance;
    public Vector2 screenSize;
    public int fireworkType=0;

    public GameObject bg;
    GameObject[] moveEff = new GameObject[3];
    Touch[] touch = new Touch[3];
    Vector3[] point = new Vector3[3];

    public GameObject moveParticle;
    public GameObject[] endParticle;
    

    public bool gameStart = false;
    // Use this for initialization
    void Awake()
    {
        instance = this;
        screenSize = new Vector2(Screen.width, Screen.height);
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            // Touches are taken by list position, not finger id, and a fourth touch ends the loop
            // for this frame.
            if (i >= 3)
            {
                return;
            }
            touch[i] = Input.touches[i];

            Ray mouseRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
            // A vector 500 units long in the ray's direction, measured from the world origin
            // rather than from the camera.
            point[i] = mouseRay.direction * distance;
            switch (touch[i].phase)
            {
                case TouchPhase.Began:
                    GameObject burst = Instantiate(endParticle[fireworkType],transform.parent);

                    Destroy(burst, 6f);
                    break;
                default:
                    break;
            }
        }
    }


    public void backToMain()
    {
        SceneManager.LoadScene("Entance");
    }
}
