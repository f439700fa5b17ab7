/*
 * Lets a touch drag the Tuoluo object across the horizontal plane. On press it stores the offset
 * from the ray hit to the object; on drag it places the object at the hit minus that offset,
 * keeping its height.
 */
using UnityEngine;
using UnityEngine.UI;

public class TuoluoCenter : MonoBehaviour
{
    //陀螺引用
    public Tuoluo tuoluo;

    Vector3 delta;
    // Start is called before the first frame update
    void Start()
    {
         
    }

    // Update is called once per frame
    void Update()
    {

    }


    private void OnMouseDown()
    {
        //ray： 从当前手机触摸点发出的射线
        RaycastHit hit;
        // The mask 1 << 6 limits the ray to layer 6, up to 10000 units.
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.touches[0].position),
            out hit, 10000.0f, (1 << 6)))
        {

            delta = new Vector3(hit.point.x, tuoluo.gameObject.transform.position.y, hit.point.z) - tuoluo.gameObject.transform.position;

        }
        
    }

    private void OnMouseDrag()
    {
        //ray： 从当前手机触摸点发出的射线
        RaycastHit hit;
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.touches[0].position),
            out hit, 10000.0f, (1 << 6)))
        {
            tuoluo.gameObject.transform.position = new Vector3(hit.point.x, tuoluo.gameObject.transform.position.y, hit.point.z) - delta;
        }
    }
}
