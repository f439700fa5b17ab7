/*
 * On click, moves bg onto this button, sets GameManager3's firework type from the button's sibling
 * index (index 1 gives type 0), and shows that effect for 6 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class FireworkType : MonoBehaviour {
    public GameObject bg;

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(btnFirework);

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void btnFirework() {
        bg.transform.position = transform.position;
        GameManager3.instance.fireworkType = transform.GetSiblingIndex() - 1;
        GameObject firework = Instantiate(GameManager3.instance.endParticle[GameManager3.instance.fireworkType]);
        Destroy(firework,6.0f);
    }
}
