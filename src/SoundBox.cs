/*
 * Restarts the sound from the beginning whenever a Ball-tagged object enters.
 */
using UnityEngine;

public class SoundBox : MonoBehaviour
{
    public AudioSource source;

    void Start()
    {

    }

    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Ball"))
        {
            source.Stop();
            source.Play();
        }
    }
}
