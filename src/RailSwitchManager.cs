using UnityEngine;

/*
 * This Script finds all rail Switches and finds their neigbours
 */
public class RailSwitchManager : MonoBehaviour {
    public float
        maxDistanceToSwitch = 100f; //max distance between rail switches to be seen as a potentially fork in the system

    /// <summary>
    /// Neighbours are filled once at start; switches added later get none.
    /// </summary>
    private void Start()
    {
        RailSwitch[]
            railSwitchArray = FindObjectsOfType<RailSwitch>(); //find all rail swicthes in the scene at the start

        foreach (RailSwitch railSwitch in railSwitchArray) //assigns neigbhours to the rail switches
        {
            FindNearestRailSwitches(railSwitch, railSwitchArray);
        }
    }

    void FindNearestRailSwitches(RailSwitch thisRailSwitch, RailSwitch[] railSwitchArray) {
        Vector3 pos = thisRailSwitch.transform.position;
        foreach (RailSwitch otherRailSwitch in railSwitchArray) //compares pos between candidates and the source switch
        {
            Vector3 otherPos = otherRailSwitch.transform.position;
            // The distance test is strict, so a switch exactly 100 units away is left out.
            if (Vector3.Distance(pos, otherPos) < maxDistanceToSwitch && //if the candidate is within range
                otherRailSwitch != thisRailSwitch && //and is not the same switch
                otherRailSwitch.transform.parent != thisRailSwitch.transform.parent) //and the candidate is not a part of the same track
            {
                // The switch object also needs a WayPointScript, or null is added to the list.
                WayPointScript neigboreWaypoint = otherRailSwitch.transform.GetComponent<WayPointScript>();
                thisRailSwitch.neigbhourRailSwitch.Add(
                    neigboreWaypoint); //adds candidate switchs waypoint to a list on this switch
            }
        }
    }

    private void Update()
    {
    }
}
