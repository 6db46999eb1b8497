using UnityEngine;

/// <summary>
/// Moves the locomotive at an eased speed and holds each car a fixed distance behind the car ahead.
/// </summary>
public class Train_MoveForward : MonoBehaviour {
    private float trainTargetSpeed;

    public Transform carAhead; //A reference to the object or car in front on the train

    private TrainValueStorage
        trainValueStorage; //Reference to the script containing the train settings for acceleration and distance//

    [SerializeField] //Used to check and see how fast it is going
    private float trainSpeed = 10f;

    public float acclerationValue = 5f;
    public float accelerationDuration = 1f;

    private float distanceBetweenCars = 6f;

    public bool followCar = true;

    void Start()
    {
        // With no car ahead this part acts as the locomotive.
        if (carAhead == null) //Failsafe so the train has a point of refrence
        {
            followCar = false;
        }

        trainValueStorage = FindObjectOfType<TrainValueStorage>();
        if (trainValueStorage ==
            null) //checks to see if there is an intance of the script, if not displays error message
        {
            Debug.LogError(gameObject.name +
                           " cant find a TrainValueStorage in the Scene please check if it is on the SceneManager like it should be",
                gameObject);
        }

        // If no storage is found, this line throws after the error log.
        distanceBetweenCars = trainValueStorage.GetDistanceBetwenCar; //gets refrencec from valuestorage script
    }

    void FixedUpdate() {
        AdjustSpeed();
        MoveObject();
    }

    /// <summary>
    /// Changes the speed of the train depending on button pushed in other script
    /// </summary>
    void AdjustSpeed() {
        trainTargetSpeed = trainValueStorage.GetTrainTargetSpeed;
        acclerationValue = trainValueStorage.GetTrainAcceleration;

        if (!followCar)
        {
            if (trainSpeed != trainTargetSpeed)
            {
                // Eases toward the target; with accel 5 and a 0.02 step, it covers 10% of the gap
                // each step.
                trainSpeed = Mathf.Lerp(trainSpeed, trainTargetSpeed, Time.fixedDeltaTime * acclerationValue);
            }
            
        }
    }

    /// <summary>
    /// Moves the train forwards.
    /// </summary>
    void MoveObject() {
        if (carAhead != null)
        {
            
            // Inside the spacing the part does not move at all that step.
            if (Vector3.Distance(carAhead.position, transform.position) < distanceBetweenCars)
                return;
        }

        if (!followCar)
        {
            Vector3 wantedPosition =
                transform.TransformDirection(Vector3.forward); //the position the wagon equals to current position plus 1 to the right
            transform.position = transform.position +
                                              (wantedPosition * trainSpeed *
                                               Time.fixedDeltaTime); //Moves the wagon towards the direction it is going. Time here is for the speed to be at the same speed on all pc's.
        }
        else
        {
            distanceBetweenCars = trainValueStorage.GetDistanceBetwenCar;
            // Snaps the car onto a point exactly the set spacing behind the car ahead, along the
            // line between them.
            transform.position = ((transform.position - carAhead.position).normalized * distanceBetweenCars) +
                                 carAhead.position;
        }
    }
}
