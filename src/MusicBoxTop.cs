/*
 * Spins the box top at a speed set from outside and plays notes from one of two index lists,
 * picked at random in Start. PlaySound walks forward and ReversetPlaySound backward through the
 * list, wrapping at either end. passedTime limits playback to one note per 0.2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicBoxTop : MonoBehaviour
{
    private List<int> currentMusic;
    [HideInInspector]
    public float speed;
    public AudioSource source;
    public AudioClip[] clips;
    public List<int> indexs;
    public List<int> idnexs2;
    private int index;
    private float passedTime;
    void Start()
    {
        if (Random.Range(0, 2) == 0)
        {
            currentMusic = indexs;
        }
        else
        {
            currentMusic = idnexs2;
        }
    }

    void Update()
    {
        // speed is in turns per second, so 0.25 gives 90 degrees per second.
        transform.Rotate(Vector3.up, 360 * speed * Time.deltaTime);
        passedTime = Mathf.Clamp(Time.deltaTime + passedTime, 0, 0.2f);
    }

    public void PlaySound()//正向播放音乐
    {
        if (passedTime >= 0.2f)
        {
            passedTime = 0f;
            // List entries are 1-based clip numbers, so an entry of 1 plays clips[0].
            source.clip = clips[currentMusic[index] - 1];
            source.Play();
            if (index == currentMusic.Count - 1)
            {
                index = 0;
            }
            else
            {
                index += 1;
            }
        }
    }

    public void ReversetPlaySound()//反向播放音乐
    {
        if (passedTime >= 0.2f)
        {
            passedTime = 0;
            source.clip = clips[currentMusic[index] - 1];
            source.Play();
            if (index == 0)
            {
                index = currentMusic.Count - 1;
            }
            else
            {
                index -= 1;
            }
        }
    }
}
