using UnityEngine;

/// <summary>
/// A trigger zone that warns and starts asteroid spawning while the train is inside.
/// </summary>
public class Train_IncomingHazard : MonoBehaviour {
    private Asteriod_Controller asteroidcontroller;
    private UIFeedback uifeed;

    private bool iswarning;

    private Coroutine spawnroutine; //running asteroid spawn

    void Start()
    {
        asteroidcontroller = FindObjectOfType<Asteriod_Controller>(); //find the asteroid controller.
        // Needs an object named "SceneManager" with UIFeedback in its children.
        uifeed = GameObject.Find("SceneManager").GetComponentInChildren<UIFeedback>();
    }

    private void OnTriggerEnter(Collider col) {
        if (col.tag == "train")
        {
            uifeed.togglewarning = true; //trigger the warning when the train enters area for start spawn.
            // Each entry stops the earlier coroutine, so the one handle kept is the only one running.
            if (spawnroutine != null)
                StopCoroutine(spawnroutine);
            spawnroutine = StartCoroutine(asteroidcontroller.SpawnAsteroids(true)); //spawn asteroids.
        }
    }

    private void OnTriggerExit(Collider col) {
        if (col.tag == "train")
        {
            uifeed.togglewarning = false; //stop warning when train leaves.
            // Stopped through this script's own StartCoroutine handle, which is the one that owns
            // the routine.
            if (spawnroutine != null)
                StopCoroutine(spawnroutine);  //stop spawning when train leaves.
        }
    }
}
