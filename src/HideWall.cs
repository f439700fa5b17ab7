/*
 * When the player ball passes through, dragging is stopped, the Reposition object is shown and
 * this wall hides itself until the player is repositioned.
 */
using UnityEngine;

public class HideWall : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            GlassBallSceneRuler.instance.playerGlassBall.canbeDrag = false;
            GlassBallSceneRuler.instance.Reposition.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
