using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks every object tagged "asteroid" with a radar prefab instance.
/// </summary>
public class Radar : MonoBehaviour {
    List<GameObject> radarasteroids; //list of found asteroids
    public GameObject radarprefab; //Balls used to represent asteroids
    /// <summary>
    /// Runs every frame and replaces the markers of the frame before with a new one per asteroid.
    /// </summary>
    private void Update() {
        CreateRadarobjects(); //enables and updates radar
    }

    void CreateRadarobjects() {
        if (radarasteroids != null)
            foreach (GameObject marker in radarasteroids)
                Destroy(marker); //removes the markers of the frame before
        // A new list each call, so only markers from the latest frame are referenced.
        radarasteroids = new List<GameObject>(); //init list 
        GameObject[] asteroids =
            GameObject.FindGameObjectsWithTag("asteroid"); //finds all instances of gameobjects with the tag "asteroid"
        foreach (GameObject asteroid in asteroids)
        {
            //radar implementation
            GameObject _instance = Instantiate(radarprefab, asteroid.transform.position,
                Quaternion.identity); //create asteriod object based on location found
            radarasteroids.Add(_instance);
        }
    }
}
