using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one clickable arrow per neighbouring switch waypoint so the player can choose a branch.
/// </summary>
public class RailSwitch : MonoBehaviour {
    public GameObject indicatorArrowGameObject; //The arrow

    private bool indicating;

    public List<WayPointScript>
        neigbhourRailSwitch = new List<WayPointScript>(); //Contains all waypoints that are inside reach for this rail switch

    List<GameObject> indicatorList =
        new List<GameObject>(); //contains the control arrows spawned to indicates the way to take

    private void Start()
    {
    }

    private void Update() {
    }

    #region indicationFunctions

    public void IndicateTrack(Train_LookToWayPoint leadTrain) {
        // The flag stops repeated calls from stacking a second set of arrows before
        // DisableIndication.
        if (indicating) return;

        for (int i = 0; i < neigbhourRailSwitch.Count; i++)
        {
            GameObject _instance = Instantiate(indicatorArrowGameObject, transform.position,
                Quaternion.identity); //create gameobject based on prefab
            _instance.name = indicatorArrowGameObject.name + i;
            // The target is set before the arrow's Start runs, which points the arrow at it.
            _instance.GetComponent<IndicatorArrow>().target =
                neigbhourRailSwitch[i].transform.position; //sends position of the waypoint to the arrows
            _instance.GetComponent<IndicatorArrow>()
                .SetupTargetWaypoint(neigbhourRailSwitch[i],
                    leadTrain); //Sets target waypint form candidates and tells them which train is this one and switches
            indicatorList.Add(_instance);
        }

        indicating = true;
    }

    public void DisableIndication() //turns indiactors off
    {
        // An empty list means nothing is showing; the flag stays as it is.
        if (indicatorList.Count == 0) return;

        foreach (var indicator in indicatorList)
        {
            // Each arrow prefab must carry DestroyGameObject, or this call fails.
            indicator.GetComponent<DestroyGameObject>().Destroy();
        }

        indicating = false;
        indicatorList.Clear(); //clean list
    }

    #endregion
}
