/*
 * A nail that sinks 0.046 units and loses one life on each Player-tagged trigger contact. When
 * life reaches zero it hides, disables its collider, shows the red object and reports once to
 * HammerSceneRuler.
 */
using UnityEngine;

public class Dingzi : MonoBehaviour
{
    [HideInInspector]
    public int life = 3;
    public GameObject dingzi;
    public GameObject red;
    public BoxCollider boxCollider;
    AudioSource source;

    // Start is called before the first frame update
    void Start()
    {
        source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Damage()
    {
        // Hits after the last life are ignored, so AddCount fires only once per nail.
        if (life > 0)
        {
            source.Play();
            dingzi.transform.localPosition = new Vector3(dingzi.transform.localPosition.x, dingzi.transform.localPosition.y - 0.046f, dingzi.transform.localPosition.z);
            life--;
            if (life == 0)
            {
                dingzi.SetActive(false);
                boxCollider.enabled = false;
                red.SetActive(true);
                HammerSceneRuler.instance.AddCount();
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
            Damage();
    }
}
