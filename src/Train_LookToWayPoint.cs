using UnityEngine;

/// <summary>
/// Steers a part toward its target: the locomotive follows waypoints, a car follows the car ahead.
/// </summary>
public class Train_LookToWayPoint : MonoBehaviour {
    [SerializeField] private WayPointScript currentTarget; //current waypoint

    [SerializeField] private WayPointScript oldTarget; //old waypooint

    private Train_MoveForward
        thisTrainPart; //this trainpart. connects to move forward to check if it is part of a train or locomotive

    private Transform carAhead; //car ahead

    private bool followCar = false; //flags if attached to another object or not

    public float rotationSpeed = 6f; //lower == more steady/slower turning speed. bigger == more agility, sharper cornering
    public float distanceToWayPoint = 2f; //at weaypoint distance to start looking at next

    private Vector3 currentTargetPosition =
        Vector3.zero; //target position of waypoint ahead, or if attached position of car ahead

    /// <summary>
    /// Also used by arrow clicks, which take effect on the next rotation and distance check.
    /// </summary>
    public WayPointScript SetCurrentWayPoint {  //virutal setter for waypoint
        set
        {
            currentTarget = value;
            currentTargetPosition = currentTarget.transform.position; //used by indiactors
        }
    }

    void Start()
    {
        thisTrainPart = GetComponent<Train_MoveForward>();
        // The car ahead is read once at start; changing it later has no effect here.
        carAhead = thisTrainPart.carAhead; //checks if connected to another car

        if (carAhead != null) //if it is connected then activate weird boolean
        {
            followCar = true;
        }
    }


    void FixedUpdate() {
        if (followCar == false) //if it is the locomotive then move normally between waypoints
        {
            if (currentTarget == null) //add failsafe on destroyed object
                return;
            TrainCheckTarget(); //go to waypoit
        }
        else //if it is a train part then just follow other parts
        {
            CarCheckTarget(); //go to part ahead
        }

        LookToWayPoint(); //rotate towards target
    }

    void LookToWayPoint() {
        // If the target equals the current position, the direction is zero and LookRotation has
        // nothing to face.
        Vector3 direction = (currentTargetPosition - transform.position).normalized;
        Quaternion rotation = Quaternion.LookRotation(direction); //rotate bsaed on target.
        // Slerp by fixedDeltaTime times speed, e.g. 0.02 × 6 covers 12% of the remaining turn each
        // step.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation,
            Time.fixedDeltaTime *
            rotationSpeed); //rotate and timeset by speed and time. keeps consistence across frames.
    }

    #region Waypoint Logic

    /// <summary>
    /// If the locomotive is not attached to anything, this is the peice of logic that runs and makes it move between waypoints.
    /// </summary>
    void TrainCheckTarget() {
        // Switches target only within distanceToWayPoint; at high speed a part can overshoot a
        // point smaller than its step.
        if (Vector3.Distance(currentTargetPosition, transform.position) <
            distanceToWayPoint)
        {
            if (currentTarget.isRailSwitch)
            {
                // Arrows from the switch being reached are removed before a new target is chosen.
                currentTarget.GetComponent<RailSwitch>().DisableIndication();
            }

            // Going back to the waypoint just left would make the train turn around, so neighbour2
            // is used instead.
            if (currentTarget.neighbour1 != oldTarget) //if not move forward
            {
                oldTarget = currentTarget;
                currentTarget = currentTarget.neighbour1;
            }
            else //if it is then use the other direction, this is made to solve target destination clashes
            {
                oldTarget = currentTarget;
                currentTarget = currentTarget.neighbour2;
            }


            // Reaching a new switch shows its arrows so the player can override the next target.
            if (currentTarget.isRailSwitch)
            {
                currentTarget.GetComponent<RailSwitch>().IndicateTrack(this);
            }

            currentTargetPosition = currentTarget.transform.position;
        }
    }

    /// <summary>
    /// if connected then just ffollow the part ahead
    /// </summary>
    void CarCheckTarget() {
        currentTargetPosition = carAhead.transform.position;
    }

    #endregion
}
