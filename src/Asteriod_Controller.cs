using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Spawns asteroids at random spawn points while a hazard zone runs the coroutine; the caller stops
/// it by stopping the coroutine.
/// </summary>
public class Asteriod_Controller : MonoBehaviour {
    //Editable variables
    public float numofasteroids; //number of asteroids to spawn
    public Transform[] spawnpoints; //spawnpoints above railway
    public GameObject asteroid; //asteroid to spawn

    /// <summary>
    /// Seconds between two spawns, so numofasteroids of 3 takes about 30 seconds to finish.
    /// </summary>
    private float sectospawn = 10f;
    public IEnumerator SpawnAsteroids(bool dropasteroids) {
        yield return new WaitForSeconds(0.01f); //warning time till it drops
        while (dropasteroids) {
            for (int i = 0; i < numofasteroids; i++) { //spawns random asteroids on random spawnpoints
                int spawnindex = Random.Range(0, spawnpoints.Length);
                Vector3 spawnloc =
                    new Vector3(spawnpoints[spawnindex].position.x, spawnpoints[spawnindex].position.y + 10f,
                        spawnpoints[spawnindex].position.z - 3f);
                Instantiate(asteroid, spawnloc, spawnpoints[spawnindex].rotation);
                yield return new WaitForSeconds(sectospawn);
            }

            // Exits after one batch, so the loop body runs once even when dropasteroids stays
            // true.
            break;
        }
    }
}
