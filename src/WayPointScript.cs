using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A track node holding its two nearest waypoints on the same track as neighbours.
/// </summary>
public class WayPointScript : MonoBehaviour {
    [Tooltip("Is it a trainstation or not")]  //trainstation?
    public bool trainStop;

    [Tooltip("is it a RailSwitch or not")] //rail switch?
    public bool isRailSwitch;

    public WayPointScript neighbour1; //fist neighnour are also considered the main way
    public WayPointScript neighbour2;

    /// <summary>
    /// Overwrites the inspector value; only a RailSwitch component on the object makes this a
    /// switch.
    /// </summary>
    private void Start() //setsup bool
    {
        RailSwitch railswitch = GetComponent<RailSwitch>();
        if (railswitch != null)
            isRailSwitch = true;
        else
            isRailSwitch = false;
    }

    /// <summary>
    /// Method is placed here in order to split the responsibility. This is the logic of the waypoint,aka waypoint class
    /// </summary>
    /// <param name="waypointListGiven"></param>
    public void FindNearestWaypoints(List<WayPointScript> waypointListGiven) {
        WayPointScript thisWaypoint =
            transform.GetComponent<WayPointScript>(); //remove the waypoint being compared from the possible candidates
        // Works on a copy so the shared track list keeps all its entries.
        List<WayPointScript> waypointList = new List<WayPointScript>(waypointListGiven);
        waypointList.Remove(thisWaypoint);

        Vector3 pos = transform.position;

        // Seeding with the first entry means ties keep the earlier waypoint, as the comparison is
        // strict.
        neighbour1 = waypointList[0];
        for (int i = 0; i < waypointList.Count; i++)
        {
            //closest neigbour
            Vector3 closestPlacementSoFar = neighbour1.transform.position;
            Vector3 otherPos = waypointList[i].transform.position;

            if (Vector3.Distance(otherPos, pos) < Vector3.Distance(closestPlacementSoFar,
                pos)) //set closest waypoints to the best candidate
            {
                neighbour1 = waypointList[i];
            }
        }

        // Removing the nearest first makes neighbour2 the second nearest rather than the same
        // waypoint.
        waypointList.Remove(neighbour1);

        neighbour2 = waypointList[0];
        for (int i = 0; i < waypointList.Count; i++)
        {
            //second closest neigbour
            Vector3 previousClosestPlacement = neighbour2.transform.position;
            Vector3 otherPos = waypointList[i].transform.position;

            if (Vector3.Distance(otherPos, pos) < Vector3.Distance(previousClosestPlacement, pos))
            {
                neighbour2 = waypointList[i];
            }
        }
    }
}
