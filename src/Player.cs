using UnityEngine;

/// <summary>
/// Plain data for XML saving; the position is stored as three floats, not as a Vector3.
/// </summary>
[System.Serializable]
public class Player
{   //holds player data
    public string name { get; set; } //player name
    public float currentPosx; //player position x
    public float currentPosy; //player position y
    public float currentPosz; //player position z
    public int waypointID { get; set; }  //player current waypointID
    
    public Player() //init data
    {
        name = "SpaceTrain";
    }
}
