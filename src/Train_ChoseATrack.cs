using System.Collections.Generic;
using UnityEngine;

//Script that finds the neareast track regardless if there is multipule tracks in the scene
public class Train_ChoseATrack : MonoBehaviour {
    private Train_LookToWayPoint
        trainLookToWayPoint; //place to look for the holder of the variable that stores target waypoint

    private TrackManager[] trackList; //holds all the tracks with taskcmanager
    private TrackManager currentTrack; //holds current track

    /// <summary>
    /// Only logs missing parts; with no tracks, Update will then fail on trackList[0].
    /// </summary>
    void Start()
    {
        trainLookToWayPoint = GetComponent<Train_LookToWayPoint>();
        if (trainLookToWayPoint == null)
        {
            Debug.Log(gameObject.name +
                      " is missing the LookToWayPointScript, please include it on the train. If this is not placed on the train please remove",
                gameObject);
        }

        trackList = FindObjectsOfType<TrackManager>();
        if (trackList.Length == 0)
        {
            Debug.Log(gameObject.name +
                      " is not finding any Tracks with the CollectWaypointsInChilds script on it, either disable this script or add at least one track",
                gameObject);
        }
    }

    /// <summary>
    /// Picks a track once; after that the waypoint logic moves the train.
    /// </summary>
    void Update() {
        if (currentTrack != null)
            return;

        FindNearestTrack();
    }


    /// <summary>
    /// Finds the nearest track and updates the feild in the 
    /// Train_LookToWayPoint.cs script with the current selected target waypoints
    /// Only updates the target waypoint when the train is close to a track
    /// </summary>
    private void FindNearestTrack() {
        // Starts from the first track so every later track is compared against a real candidate.
        TrackManager CandidateTrack = trackList[0]; //candidate track
        WayPointScript closestTrackWayPoint =
            FindClosestWayPoint(CandidateTrack.getWaypointList); //find candidtae waypoint in candidate track

        Vector3 closestWayPointPosition = closestTrackWayPoint.transform.position; //find candidate waypoint position

        for (int i = 0; i < trackList.Length; i++)
        {
            TrackManager comparedTrack = trackList[i];
            WayPointScript closestTrackWayPoint2 = FindClosestWayPoint(comparedTrack.getWaypointList);

            Vector3
                nearestWayPointPosition =
                    closestTrackWayPoint2.transform.position; //find position of the nearest waypoint
            // Strict comparison, so on a tie the earlier track wins.
            if (Vector3.Distance(transform.position, nearestWayPointPosition) <
                Vector3.Distance(transform.position,
                    closestWayPointPosition)) //if it is closer than candidate become new candidate
            {
                CandidateTrack = trackList[i];
                closestWayPointPosition = nearestWayPointPosition;
                closestTrackWayPoint = closestTrackWayPoint2;
            }
        }

        // Setting currentTrack stops Update from searching again.
        currentTrack = CandidateTrack;
        //set the waypoint that is selected
        trainLookToWayPoint.SetCurrentWayPoint = closestTrackWayPoint;
    }

    /// <summary>
    /// compare waypoint on this track and assigns the one that is closest
    /// </summary>
    /// <param name="wayPointList"></param>
    /// <returns>Returns the nearest waypoint</returns>
    WayPointScript FindClosestWayPoint(List<WayPointScript> wayPointList) {
        // The list must hold at least one waypoint or this throws.
        WayPointScript candidateWayPoint = wayPointList[0];
        Vector3 closestWayPointPosition = wayPointList[0].transform.position;
        for (int i = 0; i < wayPointList.Count; i++)
        {
            Vector3 wayPointPosition = wayPointList[i].transform.position;
            if (Vector3.Distance(transform.position, wayPointPosition) < Vector3.Distance(transform.position, closestWayPointPosition))
            {
                closestWayPointPosition = wayPointPosition;
                candidateWayPoint = wayPointList[i];
            }
        }

        return candidateWayPoint;
    }
}
