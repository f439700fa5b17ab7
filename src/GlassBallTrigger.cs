/*
 * Holds no behaviour; both lifecycle methods are empty.
 */
using UnityEngine;

public class GlassBallTrigger : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
}
