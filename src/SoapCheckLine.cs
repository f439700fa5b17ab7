/*
 * When the knife enters this trigger, the knife moves according to which line has emptied,
 * checking line3 first, then line2, then line1.
 */
using UnityEngine;

public class SoapCheckLine : MonoBehaviour
{
    public SoapLine line1;
    public SoapLine line2;
    public SoapLine line3;

    public SoapKnife soapKnife;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Knife"))
        {
            // Mapping: an empty line3 gives index 0, an empty line2 gives 2, and an empty line1
            // gives 1; if none are empty, nothing happens.
            if (line3.soapCube.Count == 0) soapKnife.MoveToLine(0);
            else if (line2.soapCube.Count == 0) soapKnife.MoveToLine(2);
            else if (line1.soapCube.Count == 0) soapKnife.MoveToLine(1);
        }
    }
}
