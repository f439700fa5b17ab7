/*
 * Plays the clap sound when this object enters a trigger tagged Finish.
 */
using UnityEngine;

public class Darts : MonoBehaviour
{
    public AudioSource clap;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Finish"))
        {
            clap.Play();
        }
    }
}
