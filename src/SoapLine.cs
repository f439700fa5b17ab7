using System.Collections.Generic;
using UnityEngine;

public class SoapLine : MonoBehaviour
{
    public Soap soap;
    public List<SoapCube> soapCube;//存储所有小块

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    //移除小块
    public void Remove(SoapCube item)
    {
        // Locking does not matter for Unity's single-threaded callbacks.
        lock (soapCube)
        {
            soapCube.Remove(item);
            // Checks after every removal, so the last cube of the last line clears the level.
            soap.Check();
        }
    }
}
