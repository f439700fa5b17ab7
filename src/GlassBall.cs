/*
 * Gives an opponent glass ball a random colour and stops its shadow and glass child from following
 * its rolling. When it hits the player or another ball, it plays a random clack. The circle
 * trigger sets isOutCircle, and the scene ruler reads it.
 */
using UnityEngine;

public class GlassBall : MonoBehaviour
{
    public GameObject shadow;
    public MeshRenderer meshRender;
    public float y;

    public GameObject glass;
    private Vector3 glassEuler;
    public AudioSource[] source;
    public AudioClip[] clips;

    [HideInInspector] public bool isOutCircle = false;



    void Start()
    {
        Color color = new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
        meshRender.material.color = color;
        glassEuler = glass.transform.eulerAngles;
    }

    void Update()
    {
        
    }

    private void LateUpdate()
    {
        // LateUpdate runs after physics has moved the ball, so the shadow sits at the fixed height
        // y under it and the glass keeps its starting world rotation.
        shadow.transform.position = new Vector3(transform.position.x, y, transform.position.z);
        shadow.transform.eulerAngles = Vector3.zero;
        glass.transform.eulerAngles = glassEuler;
    }

    private void OnCollisionEnter(Collision collision)
    {
        string tag = collision.collider.gameObject.tag;
        if (tag.Equals("Player") || tag.Equals("Ball"))
        {
            // The first idle AudioSource in the pool is used; if all of them are playing, the hit
            // makes no sound.
            for(int i = 0; i < source.Length; i++)
            {
                if(!source[i].isPlaying)
                {
                    source[i].clip = clips[Random.Range(0, clips.Length)];
                    source[i].Play();
                    return;
                }
            }
        }
    }
}
