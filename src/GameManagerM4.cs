/*
 * Same per-finger trail handling for fingers 0 to 2 as the other trail managers, at a smaller
 * scale: trails at 3 and bursts at 6. A touch that begins spawns a trail 500 units out along its
 * ray, moving touches drag it, and ending or cancelling spawns one of the first four endParticle
 * bursts, the trail dying after 3 s and the burst after 2 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManagerM4 : MonoBehaviour {
    public int distance = 500;
    public static GameManagerM4 instance;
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
            // Only the ray direction is used, so the point stays 500 units from the world origin
            // whatever the camera's position.
            point[i] = mouseRay.direction*distance;
            switch (touch[i].phase)
            {
                case TouchPhase.Began:
                    moveEff[i] = GameObject.Instantiate(moveParticle, transform.parent);
                    moveEff[i].transform.localScale = new Vector3(3f, 3f, 3f);
                    moveEff[i].transform.position = point[i];

                    break;
                case TouchPhase.Moved:
                    moveEff[i].transform.position = point[i];
                    break;
                case TouchPhase.Ended:
                    GameObject endBurst = Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], transform.parent);
                    endBurst.transform.localScale = new Vector3(6f, 6f, 6f);

                    // An ended burst appears where the trail last was; a cancelled one appears at
                    // the touch's latest point.
                    endBurst.transform.position = moveEff[i].transform.position;
                    Destroy(moveEff[i], 3f);
                    Destroy(endBurst, 2f);
                    break;
                case TouchPhase.Canceled:
                    GameObject cancelBurst = Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], transform.parent);
                    cancelBurst.transform.position = point[i];
                    cancelBurst.transform.localScale = new Vector3(6f, 6f, 6f);
                    Destroy(moveEff[i], 3f);
                    Destroy(cancelBurst, 2f);

                    break;
            }
        }
    }


    /// <summary>
    /// Loading a scene this way unloads the current one, taking this object and its effects with
    /// it.
    /// </summary>
    public void backToMain()
    {
        SceneManager.LoadScene("Entance");
    }

}
