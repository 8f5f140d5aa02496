/*
 * Holds the round's shared state (lives, points, hit count and hit target) that Jugador changes,
 * shows Puntos on a text every frame, and runs a short intro timer that hands control to the
 * player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerCancion : MonoBehaviour
{
public int MINIMO_ACIERTOS;
    [Range(0,5)]
    public int Vidas = 5;
    public static ManagerCancion singleton;
    public Text TXT_Puntos;
    public Text TEST;
    bool TUTO;
    float timer = 0;
    int CNT_I = 0;
    public int CNT_Notas;
    public int Puntos;
    public int CantidadTics;
    public List<int> Secuencia;
    public int CNT_Jugador;
    public List<Nota> Notas;
    private void Awake() {
        if(singleton == null){
            singleton = this;
        }
        TUTO = true;
    }
    
    void Start()
    {
        
    }

    void Update()
    {
        TXT_Puntos.text = Puntos.ToString();
        if(TUTO == true)
        {
        timer += 1f *Time.deltaTime;
        Mostrar();
        }
    }
    /// <summary>
    /// Each time timer passes 2.25 s, CNT_I advances and timer restarts; after three cycles, about
    /// 6.75 s, the next call ends the intro and sets Jugador.Inicio.
    /// </summary>
    void Mostrar()
    {
        float Arriba = 2f;
        float Fin = Arriba + 0.25f;
        
        if(CNT_I > 2)
        {
            TUTO = false;
            Jugador.singleton.Inicio = true;
        }
        

        if(timer <Arriba)
        {
            TEST.text = "";
        }

        if(timer > Fin)
        {
            CNT_I ++;
            timer = 0f;
        }     
    }
}
