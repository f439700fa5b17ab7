using UnityEngine;

public class BilliardBall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every removed ball asks the ruler whether the table is now empty.
    /// </summary>
    private void OnDestroy()
    {
        BilliardRuler.instance?.Judge();
    }
}
