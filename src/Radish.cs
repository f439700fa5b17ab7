/*
 * Holds an array of slices and releases one by index through Unleash. Disappear freezes every
 * slice, slides the radish along negative x at 5 units per second for about one second, and then
 * destroys it.
 */
using System.Collections;
using UnityEngine;

public class Radish : MonoBehaviour
{
    public RadishSlice[] radishSlice;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Unleash(int index)
    {
        radishSlice[index].UnLeash();
    }

    public void Disappear()
    {
        for (int i = 0; i < radishSlice.Length; i++)
        {
            // Frozen slices stop falling, so they move with the radish as it slides away.
            radishSlice[i].DisablePhysics();
        }
        StartCoroutine(DestroySelf());
    }

    IEnumerator DestroySelf()
    {
        float passedTime = 0;
        while (passedTime < 1)
        {
            // Example: over one second at 5 units per second, the radish moves about 5 units left.
            transform.position = new Vector3(transform.position.x - Time.deltaTime * 5, transform.position.y, transform.position.z);
            passedTime += Time.deltaTime;
            yield return null;
        }

        Destroy(gameObject);
    }
}
