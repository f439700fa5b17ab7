/*
 * Picks one random color per soap in Awake, before any cube's Start reads it. Check declares the
 * level finished only when every line's list of cubes is empty, and then asks SoapSceneRuler to
 * reset.
 */
using UnityEngine;

public class Soap : MonoBehaviour
{

    public SoapLine[] lines;
    [HideInInspector] public Color randomColor;

    void Awake()
    {
        randomColor = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Check()
    {
        bool isSuccess = true;
        // Any line that still has cubes makes the result false; the loop does not stop early.
        for (int i = 0; i < lines.Length; i++)
        {
            if (lines[i].soapCube.Count != 0)
            {
                isSuccess = false;
            }
        }
        if (isSuccess)
        {
            SoapSceneRuler.instance.ResetLevel();
        }
    }
}
