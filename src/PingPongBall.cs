using UnityEngine;

public class PingPongBall : MonoBehaviour
{
    public float speed;
    /// <summary>
    /// Holds movement data for other scripts; this class does nothing with it.
    /// </summary>
    [HideInInspector] public Vector2 direction;
    [HideInInspector] public bool isPlayerTouched = true;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
