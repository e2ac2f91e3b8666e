/*
 * Spawns a Wood or Rock prefab at this object's position every woodCadence seconds, choosing
 * between them at random, by a coroutine that starts a new copy of itself after each spawn so the
 * loop never ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AserraderoSystem : MonoBehaviour
{
    public GameObject Wood;
    public GameObject Rock;
    private int index;
    private float woodCadence = 4;

    void Start()
    {
        // Range with int bounds excludes the upper bound, so index is 1 or 2, matching the two
        // switch cases.
        index = UnityEngine.Random.Range(1, 3);
        StartCoroutine(SpawnWood(woodCadence));
    }

    void Update()
    {
        
    }

    IEnumerator SpawnWood(float timer)
    {
        switch(index)
        {
            case 1:
                yield return new WaitForSeconds(timer);
                Instantiate(Wood, transform.position, Quaternion.identity);
                StartCoroutine(SpawnWood(woodCadence));
                index = UnityEngine.Random.Range(1, 3);
                break;
            case 2:
                yield return new WaitForSeconds(timer);
                Instantiate(Rock, transform.position, Quaternion.identity);
                StartCoroutine(SpawnWood(woodCadence));
                index = UnityEngine.Random.Range(1, 3);
                break;
        }


        
    }
}
