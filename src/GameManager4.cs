/*
 * Draws a light trail for each of fingers 0 to 2: a trail effect appears when the touch begins,
 * follows it while it moves, and on release or cancel a randomly chosen burst appears and both are
 * destroyed after a delay. Points lie a fixed distance out along each touch ray, and all effects
 * are parented to this object's parent at an enlarged scale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager4 : MonoBehaviour {
    public int distance = 500;
    public static GameManager4 instance;
    public Vector2 screenSize;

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
        for (int t = 0; t < Input.touchCount; t++)
        {
            // Indexed by finger id, which stays the same when an earlier finger lifts.
            int i = Input.touches[t].fingerId;
            if (i >= 3)
            {
                continue;
            }
            touch[i] = Input.touches[t];
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.GetTouch(t).position);
            // Direction times distance, from the world origin: a ray pointing along +z gives (0,
            // 0, 500).
            point[i] = mouseRay.direction*distance;
            switch (touch[i].phase)
            {
                case TouchPhase.Began:
                    // Stored per finger id so Moved and Ended reach the same trail.
                    moveEff[i] = GameObject.Instantiate(moveParticle, transform.parent);
                    moveEff[i].transform.position = point[i];
                    moveEff[i].transform.localScale = new Vector3(12.5f,12.5f,12.5f);

                    break;
                case TouchPhase.Moved:
                    moveEff[i].transform.position = point[i];
                    break;
                case TouchPhase.Ended:
                    // Random.Range with ints excludes the upper bound, so an index from 0 to 3 is
                    // chosen and endParticle needs at least four entries.
                    GameObject endBurst = Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], transform.parent);
                    endBurst.transform.position = moveEff[i].transform.position;
                    endBurst.transform.localScale = new Vector3(35f, 35f, 35f);
                    // The trail lingers 3 s, a second longer than the 2 s burst.
                    Destroy(moveEff[i], 3f);
                    Destroy(endBurst, 2f);
                    break;
                case TouchPhase.Canceled:
                    GameObject cancelBurst = Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], transform.parent);
                    cancelBurst.transform.position = point[i];
                    cancelBurst.transform.localScale = new Vector3(35f, 35f, 35f);
                    Destroy(moveEff[i], 3f);
                    Destroy(cancelBurst, 2f);

                    break;
            }
        }
    }


    public void backToMain()
    {
        SceneManager.LoadScene("Entance");
    }

}
