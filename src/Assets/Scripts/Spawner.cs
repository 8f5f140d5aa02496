/*
 * Spawns notes on song time: once Reproducir sets Inicio, it advances the clock and instantiates
 * Prefab whenever the clock reaches the next entry in Tiempo_Spawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spawner : MonoBehaviour
{
public static Spawner singleton;
int Cnt_change_Spawn;
public float Tiempo_Cancion;
public List<float> Tiempo_Spawn;
public bool Inicio;
public GameObject Prefab;
    float time;
    public float SpawnTime;
	public float EndTime;
    private void Awake(){
        singleton = this;
    }
    void Start()
    {
      for(int i = 0; i< Tiempo_Spawn.Count; i++){
          // Shifts every scheduled time 6.71 s earlier; an entry of 10 becomes 3.29.
          Tiempo_Spawn[i] -= 6.71f;
      }
    }

    void Update()
    {
        // The round ends once song time passes EndTime plus 7 s.
        if(Tiempo_Cancion > (EndTime + 7f)){
            Jugador.singleton.Termino = true;
        }
        if(Inicio){
        Tiempo_Cancion += 1.0f * Time.deltaTime;
        time += 1.0f * Time.deltaTime;
        }
		// At most one note spawns per frame, in list order, until the list runs out or time
		// reaches EndTime.
		if(time < EndTime && Cnt_change_Spawn < Tiempo_Spawn.Count)
		if(Tiempo_Cancion >= Tiempo_Spawn[Cnt_change_Spawn]){
		
			Instantiate(Prefab, transform.position, transform.rotation);
			Cnt_change_Spawn += 1;
		}

    }
}
