/*
 * Runs the hammer scene as a static singleton. Sunk nails report to AddCount, which updates the
 * score text. Once no registered nail has life left, AddCount destroys them all, disables tapping
 * and starts ChangeScene. That coroutine slides the wall in along x, resets the hammer behind it,
 * slides the wall back, spawns a fresh grid and re-enables input. An analytics page is opened in
 * Start and closed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HammerSceneRuler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so Dingzi and DingziSpawner can reach it from Start onward, and cleared in
    /// OnDestroy.
    /// </summary>
    public static HammerSceneRuler instance;

    [HideInInspector]
    public int count;
    public Text text;
    public Hammer hammer;
    public HammerTouchPannel hammerTouchPannel;
    public DingziSpawner dingziSpawner;
    public List<Dingzi> dingzi;
    public GameObject wall;

    void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        Umeng.Analytics.PageBegin("锤子");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void AddCount()
    {
        count++;
        text.text = count.ToString();

        bool isOver = true;
        for (int i = 0; i < dingzi.Count; i++)
        {
            if (dingzi[i].life > 0)
            {
                isOver = false;
                break;
            }
        }

        if (isOver)
        {
            for (int i = 0; i < dingzi.Count; i++)
            {
                Destroy(dingzi[i].gameObject);
            }
            // Clearing the list keeps the next round's check from seeing destroyed nails.
            dingzi.Clear();
            hammerTouchPannel.enabled = false;
            StartCoroutine(ChangeScene());
        }
    }

    void OnDestroy()
    {
        instance = null;
        Umeng.Analytics.PageEnd("锤子");
    }

    IEnumerator ChangeScene()
    {
        yield return new WaitForSeconds(1);

        //改变墙位置
        float passedTime = 0;
        while (passedTime < 0.5f)
        {
            // Wall x goes from 4 to 0 over 0.5 seconds, so at 0.25 seconds it is at 2.
            wall.transform.position = new Vector3(Mathf.Lerp(4f, 0f, passedTime / 0.5f), wall.transform.position.y, wall.transform.position.z);
            yield return null;
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 0.5f);
        }
        wall.transform.position = new Vector3(0f, wall.transform.position.y, wall.transform.position.z);

        //重置锤子
        yield return new WaitForSeconds(0.5f);
        hammer.ResetPosition();

        //墙回来
        passedTime = 0;
        while (passedTime < 0.25f)
        {
            wall.transform.position = new Vector3(Mathf.Lerp(0f, 4f, passedTime / 0.25f), wall.transform.position.y, wall.transform.position.z);
            yield return null;
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 0.25f);
        }
        wall.transform.position = new Vector3(4f, wall.transform.position.y, wall.transform.position.z);

        dingziSpawner.Spawn(5);
        hammerTouchPannel.enabled = true;
    }
}
