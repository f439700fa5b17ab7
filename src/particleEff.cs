using UnityEngine;

public class particleEff : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // This removes only this component after 5 seconds, not its GameObject.
        Destroy(this, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
