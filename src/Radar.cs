using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using UnityEngine;
using UnityEngine.Serialization;

/// <summary>
/// Marks every object tagged "asteroid" with a radar prefab instance.
/// </summary>
public class Radar : MonoBehaviour {
    List<GameObject> radarasteroids; //list of found asteroids
    public GameObject radarprefab; //Balls used to represent asteroids
    /// <summary>
    /// Runs every frame and creates a new marker per asteroid each time; earlier markers are never
    /// removed here.
    /// </summary>
    private void Update() {
        CreateRadarobjects(); //enables and updates radar
    }

    void CreateRadarobjects() {
        // A new list each call, so only markers from the latest frame are referenced.
        radarasteroids = new List<GameObject>(); //init list 
        GameObject[] asteroids =
            GameObject.FindGameObjectsWithTag("asteroid"); //finds all instances of gameobjects with the tag "asteroid"
        foreach (GameObject asteroid in asteroids)
        {
            //radar implementation
            GameObject _instance = (GameObject)Instantiate(radarprefab, asteroid.transform.position,
                Quaternion.identity); //create asteriod object based on location found
            radarasteroids.Add(_instance);
        }
    }
}
