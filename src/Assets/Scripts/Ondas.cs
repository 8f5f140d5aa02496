/*
 * On start, makes this object a child of the scene object named SpawnOndas.
 */
using UnityEngine;

public class Ondas : MonoBehaviour
{
    void Start()
    {
        transform.parent = GameObject.Find("SpawnOndas").transform;
    }

    void Update()
    {
        
    }
}
