using UnityEngine;

/// <summary>
/// Moves an object forward unless it is within distanceBetweenCars of the car ahead.
/// </summary>
public class MoveForwardTransform : MonoBehaviour {
    public Transform carAhead;  //car ahaed
    public float speed = 10f; //target speed
    public float distanceBetweenCars = 6f;  //distance between two cars in the train

    private void Update()
    {
        if (carAhead != null) //if a car exist
        {
            if (Vector3.Distance(carAhead.position, transform.position) < distanceBetweenCars) //if the cars stacks up
                return; //stop moving
        }

        Vector3 targetPosition = transform.position + transform.TransformDirection(Vector3.forward); //The next position to move towards
        // The target is one unit ahead, so the move per frame is speed times deltaTime units,
        // capped at one unit.
        transform.position = Vector3.Lerp(transform.position, targetPosition, speed * Time.deltaTime);//then move forward
    }
}
