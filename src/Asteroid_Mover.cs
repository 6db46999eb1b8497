/*
 * Spins the asteroid randomly once at start, then shifts it straight down every physics step.
 */
using UnityEngine;

public class Asteroid_Mover : MonoBehaviour {
    public float asteroidspeed;

    private void Start() {
        Rigidbody asteroidbody = GetComponent<Rigidbody>();
        asteroidbody.angularVelocity = Random.insideUnitSphere * 2.5f; //makes it spin
    }

    private void FixedUpdate() {
        MoveAsteriods();
    }

    private void MoveAsteriods() {
        // Distance is per physics step, not per second.
        transform.position += Vector3.down * asteroidspeed; //moves asteriod
    }
}
