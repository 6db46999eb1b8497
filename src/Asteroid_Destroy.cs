using UnityEngine;

/// <summary>
/// Removes an asteroid on contact with the train or another asteroid, or after a short lifetime.
/// </summary>
public class Asteroid_Destroy : MonoBehaviour {
    public GameObject trainexplosion;
    private float timetodestroy = 1.5f;

    private void OnTriggerEnter(Collider col) {
        if (col.tag == "train" ||
            col.tag == "asteroid") //destroys asteroid when it hits the train or another asteroid
        {
            Instantiate(trainexplosion, col.transform.position, col.transform.rotation);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Calling this every physics step only re-schedules the same destruction; the object still
    /// goes about 1.5 seconds after the first call.
    /// </summary>
    private void FixedUpdate() {
        Destroy(gameObject,
            timetodestroy); //destroy the asteroid after time
    }
}
