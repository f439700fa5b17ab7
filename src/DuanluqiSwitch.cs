/*
 * Toggles a breaker switch on tap. It flips the animator's isOn flag, swaps the listed meshes and
 * the candle between day and night materials, toggles the point light and plays the matching clip.
 * Analytics page timing starts in Start and ends in OnDestroy.
 */
using UnityEngine;

public class DuanluqiSwitch : MonoBehaviour
{
    public Animator switchAnimator;
    public GameObject pointLight;

    public MeshRenderer[] meshes;
    public MeshRenderer candleMesh;
    [Header("白天的材质")]
    public Material lightMat;
    public Material lightMatCandle;
    [Header("夜晚的材质")]
    public Material nightMat;
    public Material nightMatCandle;


    public AudioSource source;
    public AudioClip on;
    public AudioClip off;

    void Start()
    {
        Umeng.Analytics.PageBegin("断路器");
    }

    void Update()
    {
        
    }

    private void OnMouseDown()
    {
        // isOn holds the state before the toggle; when it is true, the switch turns off, so the
        // night materials, the lit point light and the off clip are used.
        bool isOn = switchAnimator.GetBool("isOn");
        switchAnimator.SetBool("isOn", !isOn);
        if (isOn)
        {
            for (int i = 0; i < meshes.Length; i++)
            {
                meshes[i].material = nightMat;
                candleMesh.material = nightMatCandle;
            }
            pointLight.SetActive(true);
            source.clip = off;
        }
        else
        {
            for (int i = 0; i < meshes.Length; i++)
            {
                meshes[i].material = lightMat;
                candleMesh.material = lightMatCandle;
            }
            pointLight.SetActive(false);
            source.clip = on;
        }
        source.Play();
    }

    private void OnDestroy()
    {
        Umeng.Analytics.PageEnd("断路器");
    }
}
