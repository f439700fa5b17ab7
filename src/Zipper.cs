/*
 * At start, gives all cloth renderers one random material. Play scrubs the Slash animation to a
 * requested point. Fly triggers the fly animation, destroys the object after one second and asks
 * the scene ruler to spawn the next one.
 */
using UnityEngine;

public class Zipper : MonoBehaviour
{
    Animator animator;

    public SkinnedMeshRenderer[] cloth;
    public Material[] mats;
    void Start()
    {
        animator = GetComponent<Animator>();
        Material m = mats[Random.Range(0, mats.Length)];
        for(int i = 0; i < cloth.Length; i++)
        {
            cloth[i].material = m;
        }
    }

    void Update()
    {
        
    }

    public void Finish()
    {
        Debug.Log("拉链结束");
    }

    public void Play(float position)
    {
        // position is the normalized time on layer 0, where 0 is the start and 1 is the end.
        animator.Play("Slash", 0, position);
    }

    public void Fly()
    {
        animator.SetTrigger("Fly");
        Destroy(gameObject, 1);
        ZipperSceneRuler.instance.Spawn();
    }
}
