/*
 * On its first 2D trigger entry, starts Spawner's clock and plays the song once on the main
 * camera's AudioSource; later entries do nothing.
 */
using UnityEngine;

public class Reproducir : MonoBehaviour
{
public AudioClip Cancion;
    public bool Empezo;
    public float timer;
    void Start()
    {
        
    }

    void Update()
    {
    }

    void OnTriggerEnter2D(Collider2D other)
    {

        if(Empezo == false){
            Spawner.singleton.Inicio = true;
            Camera.main.gameObject.GetComponent<AudioSource>().PlayOneShot(Cancion);
            Empezo = true;
        }
    }
}
