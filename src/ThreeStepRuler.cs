using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class ThreeStepRuler : MonoBehaviour
{
    public static ThreeStepRuler instance;
    [HideInInspector]
    public bool isPlayerStep = true;//如果为真，表示人可以放置棋子，否则不可以
    public GameObject playerPiecePrefab;
    public GameObject npcPiecePrefab;
    [SerializeField]
    private ThreeStepChecker[] checkers;
    [SerializeField]
    private ThreeStepGrid[] grids;

    public AudioSource source;
    public AudioClip[] placePieceClip;
    public AudioClip drawClip;
    public AudioClip playerWinClip;
    public AudioClip npcWinClip;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageBegin("三步棋");
#endif
    }

    void Update()
    {

    }

    public void PlayPlacePiece()
    {
        source.clip = placePieceClip[Random.Range(0, placePieceClip.Length)];
        source.Play();
    }

    public void PlayDraw()
    {
        source.clip = drawClip;
        source.Play();
    }

    public void PlayPlayerWin()
    {
        source.clip = playerWinClip;
        source.Play();
    }

    public void PlayNpcWin()
    {
        source.clip = npcWinClip;
        source.Play();
    }

    public void Check()
    {
        //检查每条边是不是符合要求
        for (int i = 0; i < checkers.Length; i++)
        {
            var results = Physics.RaycastAll(checkers[i].gameObject.transform.position, checkers[i].gameObject.transform.forward, 10000f, 1 << 8);
            if (results.Length != 0)
            {
                int countOfPlayer = 0;
                int countOfBall = 0;
                for (int j = 0; j < results.Length; j++)
                {
                    string tag = results[j].collider.gameObject.tag;
                    if (tag.Equals("Ball"))
                    {
                        countOfBall += 1;
                    }
                    else if (tag.Equals("Player"))
                    {
                        countOfPlayer += 1;
                    }
                }
                if (countOfPlayer == 3)
                {
                    Debug.Log("玩家胜利" + checkers[i].gameObject.name + "," + results.Length);
                    PlayPlayerWin();
                    checkers[i].RedWin();
                    StartCoroutine(ResetGame(1));
                    return;
                }
                else if (countOfBall == 3)
                {
                    isPlayerStep = false;
                    Debug.Log("电脑胜利");
                    PlayNpcWin();
                    checkers[i].BlueWin();
                    StartCoroutine(ResetGame(2));
                    return;
                }
                else
                {
                    continue;
                }
            }
        }
        bool isfull = true;
        for (int i = 0; i < grids.Length; i++)
        {
            if (!grids[i].AlreadyHasPiece())
            {
                isfull = false;
                break;
            }
        }
        if (isfull)
        {
            Debug.Log("平局");
            PlayDraw();
            StartCoroutine(ResetGame(0));
            return;
        }
        if (isPlayerStep == false)
        {
            StartCoroutine(NpcPlacePiece());
        }
    }

    private IEnumerator NpcPlacePiece()
    {
        List<ThreeStepChecker> npcWinCheckers = new List<ThreeStepChecker>();
        for (int i = 0; i < checkers.Length; i++)
        {
            if (checkers[i].CheckMayNpcSuccess())
            {
                npcWinCheckers.Add(checkers[i]);
            }
        }
        if (npcWinCheckers.Count != 0)
        {
            var results = Physics.RaycastAll(npcWinCheckers[0].gameObject.transform.position, npcWinCheckers[0].gameObject.transform.forward, 10000f, 1 << 6);
            for (int i = 0; i < results.Length; i++)
            {
                ThreeStepGrid grid = results[i].collider.gameObject.GetComponent<ThreeStepGrid>();
                if (!grid.AlreadyHasPiece())
                {
                    GameObject piece = GameObject.Instantiate(instance.npcPiecePrefab);
                    piece.transform.position = grid.gameObject.transform.position;
                    PlayPlacePiece();
                    yield return new WaitForSeconds(0.5f);
                    isPlayerStep = true;
                    Check();
                    yield break;
                }
            }
        }

        List<ThreeStepChecker> playerWinCheckers = new List<ThreeStepChecker>();
        for (int i = 0; i < checkers.Length; i++)
        {
            if (checkers[i].CheckMayPlayerSuccess())
            {
                playerWinCheckers.Add(checkers[i]);
            }
        }
        if (playerWinCheckers.Count != 0)
        {
            var results = Physics.RaycastAll(playerWinCheckers[0].gameObject.transform.position, playerWinCheckers[0].gameObject.transform.forward, 10000f, 1 << 6);
            for (int i = 0; i < results.Length; i++)
            {
                ThreeStepGrid grid = results[i].collider.gameObject.GetComponent<ThreeStepGrid>();
                if (!grid.AlreadyHasPiece())
                {
                    GameObject piece = GameObject.Instantiate(instance.npcPiecePrefab);
                    piece.transform.position = grid.gameObject.transform.position;
                    PlayPlacePiece();
                    yield return new WaitForSeconds(0.5f);
                    isPlayerStep = true;
                    Check();
                    yield break;
                }
            }
        }

        for (int i = 0; i < grids.Length; i++)
        {
            if (!grids[i].AlreadyHasPiece())
            {
                GameObject piece = GameObject.Instantiate(instance.npcPiecePrefab);
                piece.transform.position = grids[i].gameObject.transform.position;
                PlayPlacePiece();
                yield return new WaitForSeconds(0.5f);
                isPlayerStep = true;
                Check();
                yield break;
            }
        }
    }

    private IEnumerator ResetGame(int wintype)//0==draw;1==player win;2==npc win;
    {
        yield return new WaitForSeconds(1);
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
        GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
        for (int i = 0; i < balls.Length; i++)
        {
            Destroy(balls[i]);
        }
        for (int i = 0; i < players.Length; i++)
        {
            Destroy(players[i]);
        }
        Debug.Log("清空");
        float roll = Random.Range(0, 11);//确定下一轮主动放棋还是被动放棋
        if (roll >= 0 && roll <= 5)
        {
            isPlayerStep = true;
        }
        else
        {
            yield return new WaitForSeconds(1);
            isPlayerStep = false;
            Check();
        }
    }
    private void OnDestroy()
    {
        instance = null;
#if !UNITY_IOS && !UNITY_EDITOR
        Umeng.Analytics.PageEnd("三步棋");
#endif
    }
}
