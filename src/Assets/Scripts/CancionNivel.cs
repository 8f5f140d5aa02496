/*
 * Plays the sonido clip at 0.7 volume through this object's required AudioSource whenever Space is
 * pressed.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]
public class CancionNivel : MonoBehaviour
{

	public AudioClip sonido;
	public AudioSource CAM;
    void Start()
    {
		CAM = GetComponent<AudioSource>();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Space)){
			CAM.PlayOneShot(sonido, 0.7f);
		}
    }
}
