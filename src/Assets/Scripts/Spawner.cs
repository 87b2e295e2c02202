/*
 * Spawns the chosen object as a child of this transform straight away, then again after each
 * random wait between the minimum and maximum number of seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : MonoBehaviour
{ 
    public float minSpawnSpeed = 5;
    public float maxSpawnSpeed = 9;
    public GameObject Object;



	void Awake () {
        StartCoroutine(Spawn(minSpawnSpeed, maxSpawnSpeed, Object));

    }

    IEnumerator Spawn(float MinimumSpawningSpeed, float MaximumSpawningSpeed, GameObject ObjectToSpawn)
    {
        while (true)
        {
            Instantiate(ObjectToSpawn, transform);
            yield return new WaitForSeconds(Random.Range(MinimumSpawningSpeed, MaximumSpawningSpeed));
        }
    }
}
