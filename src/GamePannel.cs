using UnityEngine;

public class GamePannel : MonoBehaviour {

    // Use this for initialization
    void Start () {
        RectTransform rect = GetComponent<RectTransform>();
        // Lowers the panel's top edge by safeDelta so it sits below the unsafe screen area; the
        // subtraction assumes GameInstance.instance already exists when this Start runs.
        rect.offsetMax = new Vector2(rect.offsetMax.x,rect.offsetMax.y- GameInstance.instance.safeDelta);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
