/*
 * Spawns Prefab at this object's position and rotation on a fixed interval until EndTime seconds
 * have passed.
 */
using UnityEngine;

public class BasicSpawner : MonoBehaviour
{
	public GameObject Prefab;
    float time;
    float SpawnTimer;
    public float SpawnTime;
	public float EndTime;

    void Start()
    {
      
    }

    void Update()
    {
        time += 1.0f * Time.deltaTime;
        SpawnTimer += Time.deltaTime;
        if(time < EndTime){
            // The spawn check is strict, so with SpawnTime 0.5 a spawn happens on the first frame
            // after 0.5 s.
            if(SpawnTimer > SpawnTime){
                Instantiate(Prefab, transform.position, transform.rotation);
                SpawnTimer = 0;
            }
        }

    }
}
