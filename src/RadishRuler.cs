/*
 * Acts as the radish scene's single access point through a static instance, and remembers where
 * the first radish stood. DestroyRadish makes the current radish disappear and spawns a new one 10
 * units along x from the prefab's own position. It slides the new one into the remembered spot
 * over 0.5 seconds. UnLeashNext forwards slice releases to whichever radish is current.
 */
using System.Collections;
using UnityEngine;

public class RadishRuler : MonoBehaviour
{
    public static RadishRuler instance;
    public Radish radish;
    Vector3 radishPosition;
    public GameObject radishPrefab;

    void Awake()
    {
        // Set in Awake so other scripts can reach it from their own Start.
        instance = this;
        radishPosition = radish.transform.position;
        Umeng.Analytics.PageBegin("切萝卜");
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void DestroyRadish()
    {
        radish.Disappear();
        GameObject newRadish = Instantiate(radishPrefab);
        newRadish.transform.position = new Vector3(newRadish.transform.position.x + 10, newRadish.transform.position.y, newRadish.transform.position.z);
        // The field switches to the new radish right away, so slice releases go to it even while
        // it is still sliding in.
        radish = newRadish.GetComponent<Radish>();
        StartCoroutine(MoveRadish(newRadish.transform.position));
    }

    IEnumerator MoveRadish(Vector3 startPosition)
    {
        float passedTime = 0;
        while (passedTime < 0.5f)
        {
            radish.transform.position = Vector3.Lerp(startPosition, radishPosition, passedTime / 0.5f);
            yield return null;
            // Time advances after the yield, so the first frame uses t equal to 0; the final line
            // fixes the last position exactly.
            passedTime = Mathf.Clamp(Time.deltaTime + passedTime, 0, 0.5f);
        }
        radish.transform.position = radishPosition;
    }

    public void UnLeashNext(int index)
    {
        radish.Unleash(index);
    }

    void OnDestroy()
    {
        // Cleared so no script reaches this ruler after the scene is destroyed.
        instance = null;
        Umeng.Analytics.PageEnd("切萝卜");
    }
}
