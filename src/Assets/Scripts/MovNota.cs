/*
 * Moves this object left at VEL units per second in local space.
 */
using UnityEngine;

public class MovNota : MonoBehaviour
{
	public float VEL;
    void Start()
    {
       
    }

    void Update()
    {
		transform.localPosition += new Vector3(-VEL, 0,0) * Time.deltaTime;
    }
}
