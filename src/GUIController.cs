using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// IMGUI main menu; menu modes run their action on the next OnGUI pass.
/// </summary>
public class GUIController : MonoBehaviour
{
    public Texture texture;
    private Button close_btn;
    public Mode currentMenu;

    private GameObject setting_menu; //setting objct from the scene
    private bool settingisloaded;

    public enum Mode {
        MAIN_MENU,
        NEWGAME,
        CONTINUE,
        SETTING,
    }

    #region GUI_handle

    void OnGUI() {
        GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        GUILayout.FlexibleSpace();

        if (settingisloaded == false) //as long as setteing is not loaded show the buttons
        {
            if (currentMenu == Mode.MAIN_MENU)
            {
                // add buttons n taps
                if (GUILayout.Button("New Game", GUILayout.Width(130f))) {
                    currentMenu = Mode.NEWGAME;
                }

                if (GUILayout.Button("Continue", GUILayout.Width(130f))) {
                    currentMenu = Mode.CONTINUE;
                }

                if (GUILayout.Button("Setting", GUILayout.Width(130f))) {
                    currentMenu = Mode.SETTING;
                }

                if (GUILayout.Button("Quit", GUILayout.Width(130f))) {
                    Application.Quit();
                }
            }
            else if (currentMenu == Mode.NEWGAME)
            {
                // Called on every OnGUI pass while in this mode, until the scene change happens.
                LoadNewGame(); //handles button
            }
            else if (currentMenu == Mode.CONTINUE)
            {
                // The mode never returns to the main menu, so the file is reloaded on every GUI
                // pass.
                LoadSavedGame(); //handles button
            }
            else if (currentMenu == Mode.SETTING)
            {
                // Hides the buttons until the close button toggles this back.
                settingisloaded = true; //toggles setting panel
                LoadSetting();
            }
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndArea();
    }

    //handles the loading functions is their respective functions
    void LoadNewGame() {
        SceneManager.LoadScene(1);
    }

    void LoadSavedGame() {
        GameData.Load();
    }


    void LoadSetting() {
        if (settingisloaded) setting_menu.SetActive(true);
    }

    #endregion

    #region GUI_Setting

    // Start is called before the first frame update
    void Start() {
        // Both tagged objects must be active at start, since inactive objects are not found by
        // tag.
        setting_menu =
            GameObject.FindGameObjectWithTag("gamesetting"); //find the setting game object with a designated tag
        close_btn = GameObject.FindGameObjectWithTag("closeSetting")
            .GetComponent<Button>(); //find the closedown button in the setup panel
        close_btn.onClick.AddListener(CloseSetting); //with event assign functionality 
    }

    void CloseSetting() {
        // A toggle, so it relies on being called only while the panel is shown.
        settingisloaded = !settingisloaded; //toggle boolean
        currentMenu = Mode.MAIN_MENU;
    }


    // Update is called once per frame
    void Update() {
        // Update sets the panel state every frame, so other SetActive calls are overridden.
        if (settingisloaded)
        {
            setting_menu.SetActive(true); //toggle setting screen on and off
        }
        else
        {
            setting_menu.SetActive(false);
        }
    }

    #endregion
}
