/*
 * Shows the screen between levels. On load it advances the shared LEVEL from 1 to 2 or from 2 to
 * 3, and after the third level it goes straight to scene 4. Its buttons continue in scene 2, open
 * scene 1 or quit.
 */
using UnityEngine;

public class BetweenLevelsController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (MainCameraController.LEVEL == 1)
            MainCameraController.LEVEL = 2;
        else if (MainCameraController.LEVEL == 2)
            MainCameraController.LEVEL = 3;
        else
            Application.LoadLevel(4);
    }

    void Update()
    {

    }

    void OnGUI()
    {
        float startX = 0;
        float startY = 0;
        // Both coordinates come from the world origin's screen position, so the labels and buttons
        // are placed around the screen point of (0,0,0).
        startX = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        startY = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;

        GUIStyle colored_text = new GUIStyle();
        colored_text.normal.textColor = Color.yellow;

        GUI.skin.label.fontSize = GUI.skin.box.fontSize = GUI.skin.button.fontSize = 18;

        GUI.Label(new Rect(startX - 70, startY - 120, 150, 40), "Congratulations!", colored_text);

        if (GUI.Button(new Rect(startX - 95, startY - 90, 150, 60), "Next Level"))
            Application.LoadLevel(2);

        if (GUI.Button(new Rect(startX - 95, startY - 20, 150, 60), "View Score"))
            Application.LoadLevel(1);

        if (GUI.Button(new Rect(startX - 95, startY + 50, 150, 60), "Quit Game"))
            Application.Quit();
    }
}
