using Umeng;
using UnityEngine;

public class NewtonBallScenRuler : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        // A bounce threshold of 0 lets even slow collisions bounce; OnDestroy sets it back to 2
        // for other scenes.
        Physics.bounceThreshold = 0;
        // PageBegin and PageEnd use the same page name, so both must change together.
        Analytics.PageBegin("牛顿钟");
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnDestroy()
    {
        Physics.bounceThreshold = 2;
        Analytics.PageEnd("牛顿钟");
    }
}
