/*
 * Serves as the soap scene's single access point and resets the level with a sliding transition.
 * ResetLevel starts at most one ResetGame at a time. ResetGame sets isMovingScene to block touch
 * input and waits one second. It then removes the current knife component and spawns a new level
 * at x 12.56. Over 0.5 seconds it slides the old level out to the left and the new one into the
 * origin. Finally it enables the new knife and clears the flags.
 */
using System.Collections;
using UnityEngine;

public class SoapSceneRuler : MonoBehaviour
{

    public static SoapSceneRuler instance;
    public GameObject totalPrefab;
    public GameObject total;
    [HideInInspector] public bool isMovingScene = false;
    private Coroutine resetLevelCoroutine;
    public SoapTouchPannel soapTouchPannel;

    void Awake()
    {
        instance = this;
        Umeng.Analytics.PageBegin("切肥皂");
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnDestroy()
    {
        instance = null;
        Umeng.Analytics.PageEnd("切肥皂");
    }

    //游戏重置
    public void ResetLevel()
    {
        // Several cube removals can call this; the stored coroutine keeps a second reset from
        // starting while one runs.
        if (null == resetLevelCoroutine)
        {
            resetLevelCoroutine = StartCoroutine(ResetGame());
        }
    }

    IEnumerator ResetGame()
    {
        isMovingScene = true;
        yield return new WaitForSeconds(1);
        // Only the SoapKnife component is destroyed, so the panel's reference then compares equal
        // to null.
        Destroy(soapTouchPannel.soapKnife);
        GameObject newTotal = Instantiate(totalPrefab);
        newTotal.transform.position = new Vector3(12.56f, 0, 0);
        // The new knife stays disabled during the slide, so it neither moves nor registers with
        // the panel.
        newTotal.transform.Find("dao").GetComponent<SoapKnife>().enabled = false;
        float passedTime = 0;
        while (passedTime < 0.5f)
        {
            total.transform.position = Vector3.Lerp(Vector3.zero, new Vector3(-12.56f, 0, 0), passedTime / 0.5f);
            newTotal.transform.position = Vector3.Lerp(new Vector3(12.56f, 0, 0), Vector3.zero, passedTime / 0.5f);
            // Clamping stops time at 0.5, so the loop ends and the positions are then fixed
            // exactly.
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 0.5f);
            yield return null;
        }
        Destroy(total);
        newTotal.transform.Find("dao").GetComponent<SoapKnife>().enabled = true;
        total = newTotal;
        total.transform.position = Vector3.zero;
        isMovingScene = false;
        // Clearing the handle lets the next ResetLevel start a new reset.
        resetLevelCoroutine = null;
    }
}
