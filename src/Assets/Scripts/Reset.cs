/*
 * Button actions that reload the Nivel1 scene or quit the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Reset : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Resetear(){
        SceneManager.LoadScene("Nivel1");
    }

    public void Cerrar(){
        Application.Quit();
    }
}
