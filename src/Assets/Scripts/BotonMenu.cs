/*
 * Menu button actions: switch the Menu screen index, quit, load the Nivel1 scene, or play a sound
 * once through the main camera's AudioSource.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BotonMenu : MonoBehaviour
{
    public int Valor;
    public AudioClip Sonido;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Cambiar(){
        Menu.singleton.Indice = Valor;
    }

    public void Cerrar(){
        Application.Quit();
    }
    public void Cargar(){
        SceneManager.LoadScene("Nivel1");
    }

    public void PlaySonido(){
        Camera.main.GetComponent<AudioSource>().PlayOneShot(Sonido,0.7f);
    }
}
