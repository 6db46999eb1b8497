using UnityEngine;

/// <summary>
/// Single store of train settings that every car reads each physics step.
/// </summary>
public class TrainValueStorage : MonoBehaviour
{
    [Tooltip("Sets the speed for the whole train. Do not set it here its only here for readout or testing")]
    public float trainTargetSpeed;
    //goal speed for the train

    
    [Tooltip("Sets the accleration for the whole train how big the steeps increase every time you press faster")]
    public float trainAcceleration = 5f;
    //how much the acceleration is
    
    
    [Tooltip("Sets how much distance there is between each car of the train")]
    public float trainDistanceBetwenCars = 2f;
    //how much distance there is between the cars in the train
    
   
    [Tooltip("Sets how long it waits till it accelerates the car to catch up")]
    public float trainDistanceOffset = 0.5f;
    
    [Tooltip("Sets the size of the steeps for the speed to change in")]
    public float trainSpeedChangeValue = 1f;
    
    public float GetTrainTargetSpeed => trainTargetSpeed;
    public float GetTrainAcceleration => trainAcceleration;
    public float GetDistanceBetwenCar => trainDistanceBetwenCars;
    
    public  float  GetDistanceOffset => trainDistanceOffset;
    
    public static TrainValueStorage TrainSingeltonInstance { get; private set; }

    /// <summary>
    /// Keeps the first instance; any later copy destroys its whole object.
    /// </summary>
    private void Awake()
    {
        if (TrainSingeltonInstance != null && TrainSingeltonInstance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            TrainSingeltonInstance = this;
        }
        
    }

    public void ChangeSpeed(bool accelration) //changes speed, is connected to both the onscreen and the keyboard controls
    {
        if (accelration)
        {
            // Dividing by 3.6 turns the step from km/h into m/s, so a step of 1 adds about 0.278.
            trainTargetSpeed += trainSpeedChangeValue / 3.6f;
        }
        else
        {
            trainTargetSpeed -= trainSpeedChangeValue / 3.6f;
        }
        

        // Clamped at zero, so the train can stop but never reverse.
        if (trainTargetSpeed < 0)
        {
            trainTargetSpeed = 0; //cant be negative
        }
    }
}
