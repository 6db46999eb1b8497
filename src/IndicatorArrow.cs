/*
 * A clickable arrow spawned by a rail switch: it faces its target position at start and, when
 * clicked, hands its stored waypoint to the locomotive as the next target.
 */
using UnityEngine;
using UnityEngine.UI;

public class IndicatorArrow : MonoBehaviour
{
    public Vector3 target = Vector3.zero;           //Directional position
    private WayPointScript indicatorArrowtargetWaypoint;
    private Train_LookToWayPoint locomotive;

    private bool pointingAt = false;
    
    private void OnEnable()
    {
        
    }
    // Start is called before the first frame update
    void Start()
    {
        transform.LookAt(target);
        
    }
    /// <summary>
    /// Must run before any click, because the click uses both stored references.
    /// </summary>
    public void SetupTargetWaypoint(WayPointScript targetWayPoint, Train_LookToWayPoint leadTrain_LooktoWayPoint)
    {
        locomotive = leadTrain_LooktoWayPoint;
        indicatorArrowtargetWaypoint = targetWayPoint;
    }

    private void OnMouseDown()
    {
        ButtonFunction();
    }

    public void ButtonFunction()
    {
        locomotive.SetCurrentWayPoint = indicatorArrowtargetWaypoint;
    }
}
