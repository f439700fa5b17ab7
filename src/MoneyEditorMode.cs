/*
 * Editor helper, run from the context menu, that lays out moneyCount prefab copies in a line, each
 * taking this object's rotation and scale.
 */
using UnityEngine;

public class MoneyEditorMode : MonoBehaviour
{
    public GameObject moneyPrefab;
    public int moneyCount;
    public Vector3 step;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    [ContextMenu("制造钱")]
    public void CreateMoneys()
    {
        Vector3 pos=gameObject.transform.position;
        for (int i = 0; i < moneyCount; i++)
        {
            GameObject money = GameObject.Instantiate(moneyPrefab);
            money.transform.rotation = transform.rotation;
            money.transform.localScale = transform.localScale;
            // The step is added before placing, so the first copy is already offset; with step (0,
            // 0.01, 0), copy 3 sits at y + 0.03.
            pos = new Vector3(pos.x + step.x, pos.y + step.y, pos.z + step.z);
            money.transform.position = pos;
        }
    }
}
