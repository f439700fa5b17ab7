using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

    public static GameManager instance;
    public Vector2 screenSize;
    public GameObject bg;
    GameObject[] moveEff = new GameObject[3];
    Touch[] touch = new Touch[3];
    Vector3[] point = new Vector3[3];

    public GameObject moveParticle;
    public GameObject[] endParticle;

    public bool gameStart=false;
	// Use this for initialization
	void Awake () {
        instance=this;
        screenSize = new Vector2(Screen.width, Screen.height);
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update () {
        for (int t = 0; t < Input.touchCount; t++)
        {
            // The per-finger arrays are indexed by finger id, which stays the same when an earlier
            // finger lifts; fingers 0 to 2 are handled, which matches the arrays' size.
            int i = Input.touches[t].fingerId;
            if (i >= 3)
            {
                continue;
            }
            touch[i] = Input.touches[t];

            Ray mouseRay = Camera.main.ScreenPointToRay(Input.GetTouch(t).position);
            RaycastHit hit;
            if(Physics.Raycast(mouseRay, out hit))
            {
                point[i] = hit.point;
                // A touch that lands outside an "area" collider is skipped, unless it is the
                // release of a finger whose trail is still there. When nothing is hit, point[i]
                // keeps its last value.
                if (hit.collider.gameObject.tag != "area" && !(touch[i].phase == TouchPhase.Ended && moveEff[i]))
                {
                    continue;
                }
            }
            switch (touch[i].phase)
            {
                case TouchPhase.Began:
                    // The trail effect is kept per finger id so that Moved and Ended find it
                    // again.
                    moveEff[i] = GameObject.Instantiate(moveParticle, bg.transform);
                    moveEff[i].transform.position = point[i];
                    break;
                case TouchPhase.Moved:
                    moveEff[i].transform.position = point[i];
                    break;
                case TouchPhase.Ended:
                    // Random.Range with integer arguments excludes the maximum, giving 0 to 3, so
                    // endParticle needs at least 4 entries.
                    GameObject endBurst = Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], bg.transform);
                    if (endBurst)
                    {
                        // The burst is placed where the trail last was, not at the release point.
                        endBurst.transform.position = moveEff[i].transform.position;
                    }
                    Destroy(moveEff[i], 3f);
                    moveEff[i] = null;
                    Destroy(endBurst, 2f);
                    break;
                case TouchPhase.Canceled:
                    GameObject cancelBurst = GameObject.Instantiate(endParticle[UnityEngine.Random.Range(0, 4)], bg.transform);
                    if (cancelBurst)
                    {
                        cancelBurst.transform.position = point[i];
                    }
                    Destroy(moveEff[i], 3f);
                    Destroy(cancelBurst, 2f);

                    break;
            }
        }
    }

}
