/*
 * Switches the main menu between two screens by Indice, which BotonMenu sets: each frame it
 * applies the matching background sprite and shows either the menu buttons or the credits buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public static Menu singleton;
    public int Indice;
    public List<Sprite> Imagenes;
    public GameObject BotonesCred;
    public GameObject BotonesMenu;
    void Awake()
    {
        singleton = this;
    }
    void Start()
    {
        
    }

    void Update()
    {
        // Indice values other than 0 or 1 leave the screen as it was.
        switch(Indice){
            case 0:
            gameObject.GetComponent<Image>().sprite = Imagenes[0];
            BotonesCred.SetActive(false);
            BotonesMenu.SetActive(true);
            break;
            
            case 1:
            gameObject.GetComponent<Image>().sprite = Imagenes[1];
            BotonesCred.SetActive(true);
            BotonesMenu.SetActive(false);
            break;
        }
    }
}
