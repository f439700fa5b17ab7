using UnityEngine;

public class PingPongPlayer : MonoBehaviour
{
    public GameObject playerLine;
    public GameObject aiLine;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            // When the player hits the ball, the player's line hides and the AI's line shows.
            playerLine.SetActive(false);
            aiLine.SetActive(true);
        }
    }
}
