using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles pausing and the asteroid warning text.
/// </summary>
public class UIFeedback : MonoBehaviour {
    private Toggle pause; //pause toggle
    public bool togglewarning; //warning toggle
    private string warningtxt; //warning text

    void Start()
    {
        pause = GameObject.FindGameObjectWithTag("pause")
            .GetComponentInChildren<Toggle>(); //find the toggle to listen to in the scene
    }

    //Pause game when pause button is toggled
    public void pausegame() {
        // A time scale of 0 freezes FixedUpdate and scaled time; OnGUI still runs.
        if (pause.isOn)
            Time.timeScale = 0;
        else
            Time.timeScale = 1;
    }

    void OnGUI()
    {
        if (togglewarning) //display on gui if warning
        {
            GUI.color = Color.red; //color of warning
            warningtxt = "WARNING: Asteroids ahead!"; //text
            // The box's top-left corner sits at screen centre, so the text appears right of and
            // below the middle.
            GUI.TextArea(new Rect((Screen.width / 2), (Screen.height / 2), 200, 30),
                warningtxt); //center of screen, and size of textbox
        }
    }
}
