/*
 * Collects a player name, and when the button is pressed stores it in the static playerNames for
 * the score view and loads scene 5.
 */
using UnityEngine;

public class HighScoreController : MonoBehaviour {
    public int savedScore;
    public string playerName;
    public static string playerNames;

    void Start () {
	}
	
	void Update () {

	}

    void OnGUI()
    {
        float startX = 0;
        float startY = 0;
        startX = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        startY = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;

        GUI.Label(new Rect(startX - 150, startY + 30, 50, 25), "Name:");
        // TextArea limits the entry to 10 characters and returns the edited text on each GUI pass.
        playerName = GUI.TextArea(new Rect(startX - 50, startY + 30, 100, 25), playerName, 10);
        if (GUI.Button(new Rect(startX - 150, startY + 80, 200, 50), "Get Your Score"))
        {
            playerNames = playerName;
            Application.LoadLevel(5);
        }
    }
}
