/*
 * Runs the glass-ball level as a static singleton. It spawns one random ball prefab at each spawn
 * point and shows the next-level button once every spawned ball is flagged outside the circle. On
 * reset, it rebuilds the level. Other scripts reach it through instance, which is set in Awake and
 * cleared in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlassBallSceneRuler : MonoBehaviour
{
    public static GlassBallSceneRuler instance;

    public GameObject[] ballPrefabs;
    public GameObject[] spawnPoints;
    [HideInInspector] public List<GlassBall> balls;
    public GameObject Reposition;

    public GameObject nextLevelButton;

    public PlayerGlassBall playerGlassBall;
    public GameObject hideWall;

    private void Awake()
    {
        instance = this;
        Umeng.Analytics.PageBegin("玻璃珠");
    }
    void Start()
    {
        SpawnBalls();
    }

    void Update()
    {
        
    }


    public void SpawnBalls()
    {
        // Clearing first makes the list hold only the current spawn; ResetLevel destroys the old
        // ball objects before calling this.
        balls.Clear();
        for(int i = 0; i < spawnPoints.Length; i++)
        {
            GameObject go = Instantiate(ballPrefabs[Random.Range(0, ballPrefabs.Length)]);
            balls.Add(go.GetComponent<GlassBall>());
            go.transform.position = spawnPoints[i].transform.position;
        }
    }

    public void JudgeSuccess()
    {
        bool success = true;
        // A single ball still inside the circle keeps the button hidden; with an empty list,
        // success stays true.
        for(int i = 0; i < balls.Count; i++)
        {
            if(!balls[i].isOutCircle)
            {
                success = false;
                break;
            }
        }
        if(success)
        {
            nextLevelButton.SetActive(true);
        }
    }

    private void OnDestroy()
    {
        instance = null;
        Umeng.Analytics.PageEnd("玻璃珠");
    }

    public void ResetLevel()
    {
        for (int i = 0; i < balls.Count; i++)
        {
            Destroy(balls[i].gameObject);
        }
        Reposition.SetActive(false);
        nextLevelButton.SetActive(false);
        hideWall.SetActive(false);
        // The player's reposition runs as a coroutine, which turns hideWall back on once the ball
        // is at the start.
        playerGlassBall.Reposition();
        SpawnBalls();
        System.GC.Collect();
    }
}
