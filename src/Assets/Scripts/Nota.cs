/*
 * Note object that puts itself under SpawnNotas, counts itself in ManagerCancion.CNT_Notas, picks
 * a random Valor and shows that Valor's sprite and colour each frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Nota : MonoBehaviour
{
public List<Sprite> L_Notas;
public int Count;
public int Valor;
	public Color col;
    Image render;

    void Awake(){
        transform.parent = GameObject.Find("SpawnNotas").transform;
    }
    void Start()
    {
		ManagerCancion.singleton.CNT_Notas++;
		render = GetComponent<Image>();
        // The int overload of Random.Range excludes 4, so Valor is 0 to 3, the values Jugador
        // compares against.
        Valor = Random.Range(0,4);
    }

    void Update()
    {
		switch(Valor){

			case 0:
			render.sprite = L_Notas[0];
			render.color = Color.red;
			break;

			case 1:
			render.sprite = L_Notas[1];
			render.color = Color.blue;
			break;
			
			case 2: 
			render.sprite = L_Notas[2];
			render.color = Color.cyan;
			break;
			

			case 3: 
			render.sprite = L_Notas[3];
			render.color = Color.green;
			break;

		}
    }
}
