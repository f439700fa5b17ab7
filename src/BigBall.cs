/*
 * When a Ball-tagged object leaves this trigger, it is flagged as outside the circle and the scene
 * ruler is asked to check whether the level is won.
 */
using UnityEngine;

public class BigBall : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag.Equals("Ball"))
        {
            other.gameObject.GetComponent<GlassBall>().isOutCircle = true;
            GlassBallSceneRuler.instance.JudgeSuccess();
        }
    }
}
