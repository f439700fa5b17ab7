/*
 * Moves the AI paddle so its x follows the ball tagged "Ball", and looks the ball up again
 * whenever it is missing or inactive. When the ball enters its trigger, it shows playerLine and
 * hides AILine.
 */
using UnityEngine;

public class PingPongAi : MonoBehaviour
{
    [HideInInspector] public GameObject ball;

    public GameObject playerLine;
    public GameObject AILine;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The tag search runs every frame for as long as no active ball is found.
        if (null == ball || !ball.activeSelf)
        {
            ball = GameObject.FindGameObjectWithTag("Ball");
        }

        if (null != ball && ball.activeSelf)
        {
            transform.position = new Vector3(ball.transform.position.x, transform.position.y, transform.position.z);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            playerLine.SetActive(true);
            AILine.SetActive(false);
        }
    }
}
