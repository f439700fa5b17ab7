using UnityEngine;

public class particleEff : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes the effect's GameObject 5 seconds after it starts.
        Destroy(gameObject, 5f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
