using System.Collections.Generic;
using UnityEngine;

/*
 * This Script assigns neigbours to all waypoint 
 * in the track as they are found in the child hierarki.
 */

public class TrackManager : MonoBehaviour
{
    [SerializeField] private List<WayPointScript> wayPointList = new List<WayPointScript>();

    public List<WayPointScript> getWaypointList => wayPointList;
    /// <summary>
    /// Collects only direct children with a WayPointScript, in hierarchy order, then links them.
    /// </summary>
    void Start()
    {
        foreach (Transform child in transform)
        {
            WayPointScript script = child.GetComponent<WayPointScript>();
            if (script != null)
                wayPointList.Add(script);
        }

        CreatNeigboursInChildObjects();
    }

    /// <summary>
    /// When the joint is placed in the child hierarki you acctive this. Place the track joint in the scene 
    /// and drag and drop the joint in to the main track hierarki.
    /// </summary>
    void CreatNeigboursInChildObjects()
    {
        // Each waypoint needs at least three in the list, since FindNearestWaypoints takes two
        // neighbours apart from itself.
        for (int i = 0; i < wayPointList.Count; i++)
        {
            wayPointList[i].FindNearestWaypoints(wayPointList);
        }
    }

    void Update()
    {
    }
}
