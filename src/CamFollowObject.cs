/*
 * Places the camera 20 units back on x and 4 up from its target after each frame's movement,
 * facing it, and disables itself without a target.
 */
using UnityEngine;

public class CamFollowObject : MonoBehaviour {
    public Transform targetObject;

    private void Start() {
        if (!targetObject) {
            Debug.LogWarning(gameObject.name + " needs a targetObject in the CamFollowScript", gameObject);
            enabled = false;
        }
    }

    private void LateUpdate() {
        Vector3 followTargetPosition = targetObject.position;

        followTargetPosition.x -= 20f;
        followTargetPosition.y += 4f;

        transform.position = followTargetPosition;
        transform.LookAt(targetObject);
    }
}
