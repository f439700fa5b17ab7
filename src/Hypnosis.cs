/*
 * PlaySound1 and PlaySound2 play the first or second clip on a shared AudioSource, and the scene
 * records analytics page time.
 */
using UnityEngine;

public class Hypnosis : MonoBehaviour
{
    public AudioSource source;
    public AudioClip[] clips;

    
    void Start()
    {
        Umeng.Analytics.PageBegin("催眠");
    }

    void Update()
    {
        
    }


    public void PlaySound1()
    {
        source.clip = clips[0];
        source.Play();
    }

    public void PlaySound2()
    {
        source.clip = clips[1];
        source.Play();
    }

    private void OnDestroy()
    {
        Umeng.Analytics.PageEnd("催眠");
    }
}
