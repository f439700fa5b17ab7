/*
 * Shows the red or blue object for about one second when that side wins. The two check methods
 * cast a ray forward from this object through layer 8 and count pieces tagged "Player" and "Ball".
 * A check is true when its side has exactly two pieces on that line and the other side has none.
 */
using System.Collections;
using UnityEngine;

public class ThreeStepChecker : MonoBehaviour
{
    public GameObject red;
    public GameObject blue;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RedWin()
    {
        StartCoroutine(ShowRed());
    }

    public void BlueWin()
    {
        StartCoroutine(ShowBlue());
    }

    IEnumerator ShowRed()
    {
        // The object is shown for about one second; each call starts its own coroutine.
        red.SetActive(true);
        float passedTime = 0;
        while (passedTime < 1)
        {
            // Clamping stops the time at 1, so the loop ends on that frame.
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 1);
            yield return null;
        }
        red.SetActive(false);
    }

    IEnumerator ShowBlue()
    {
        blue.SetActive(true);
        float passedTime = 0;
        while (passedTime < 1)
        {
            passedTime = Mathf.Clamp(passedTime + Time.deltaTime, 0, 1);
            yield return null;
        }
        blue.SetActive(false);
    }

    public bool CheckMayNpcSuccess()
    {
        bool mayNpcSuccess = false;
        // RaycastAll returns every collider along the ray, not just the nearest, so the whole line
        // is counted.
        RaycastHit[] hits = Physics.RaycastAll(transform.position, transform.forward, 10000f, 1 << 8);
        int aiPieceCount = 0;
        int playerPieceCount = 0;
        for (int i = 0; i < hits.Length; i++)
        {
            string tag = hits[i].collider.gameObject.tag;
            // Tags other than "Player" and "Ball" are not counted.
            if (tag.Equals("Player")) playerPieceCount++;
            else if (tag.Equals("Ball")) aiPieceCount++;
        }
        // Example: two Ball hits and no Player hits give true; two Ball hits and one Player hit
        // give false.
        if (2 == aiPieceCount && 0 == playerPieceCount)
        {
            mayNpcSuccess = true;
        }
        return mayNpcSuccess;
    }

    public bool CheckMayPlayerSuccess()
    {
        bool mayPlayerSuccess = false;
        RaycastHit[] hits = Physics.RaycastAll(transform.position, transform.forward, 10000f, 1 << 8);
        int aiPieceCount = 0;
        int playerPieceCount = 0;
        for (int i = 0; i < hits.Length; i++)
        {
            string tag = hits[i].collider.gameObject.tag;
            if (tag.Equals("Player")) playerPieceCount++;
            else if (tag.Equals("Ball")) aiPieceCount++;
        }
        // The mirror of the other check: exactly two Player hits and no Ball hits.
        if (0 == aiPieceCount && 2 == playerPieceCount)
        {
            mayPlayerSuccess = true;
        }
        return mayPlayerSuccess;
    }
}
