/*
 * Shows the object's measured speed on screen in km/h.
 */
using UnityEngine;

public class Train_SpeedTest : MonoBehaviour
{
    private float speed = 0;
    Vector3 previouspos = Vector3.zero;

    private void FixedUpdate()
    {
        // Units moved per step divided by step time, times 3.6; for example, 10 per second shows
        // 36.
        speed = ((transform.position - previouspos).magnitude / Time.fixedDeltaTime) * 60f * 60f / 1000.0f;
        previouspos = transform.position;
    }

    private void OnGUI()
    {
        GUI.TextArea(new Rect(0, 0, 150, 30), "Train Speed - " + Mathf.Round(speed) + " km/h");
    }
}
