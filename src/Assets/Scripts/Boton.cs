/*
 * UI button handler that sends its MyValor to Jugador.BTN_Comparar when clicked.
 */
using UnityEngine;

public class Boton : MonoBehaviour
{
	public int MyValor;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    public void Click(){
        Jugador.singleton.BTN_Comparar(MyValor);
        Debug.Log("CLICK");
    }
}
