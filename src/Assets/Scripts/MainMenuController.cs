/*
 * Draws the main menu around the screen position of the world origin. Starting a game resets the
 * static score, lives and level before loading scene 2.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        float startX = 0;
        float startY = 0;
        startX = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        startY = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;

        GUIStyle colored_text = new GUIStyle();
        colored_text.normal.textColor = Color.yellow;

        // Font size 18 is set on the active skin's labels, boxes and buttons.
        GUI.skin.label.fontSize = GUI.skin.box.fontSize = GUI.skin.button.fontSize = 18;

        GUI.Label(new Rect(startX - 85, startY - 140, 150, 40), "Welcome to Shoot em!", colored_text);

        if (GUI.Button(new Rect(startX - 95, startY - 100, 150, 60), "New Game!"))
        {
            // These statics outlive scene loads, so they must be reset here or a new game would
            // carry over the last game's values.
            PlayerController.SCORE = 0;
            PlayerController.LIVES = 3;
            MainCameraController.LEVEL = 1;
            Application.LoadLevel(2);
        }

        if (GUI.Button(new Rect(startX - 95, startY - 30, 150, 60), "View Score"))
            Application.LoadLevel(1);

        if (GUI.Button(new Rect(startX - 95, startY + 40, 150, 60), "Quit Game"))
            Application.Quit();
    }
}
