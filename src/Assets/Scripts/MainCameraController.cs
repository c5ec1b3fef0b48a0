/*
 * Holds the shared LEVEL and BALLS state, positions the side walls from the camera's view, watches
 * for game over or level end, and draws the lives and score.
 */
using UnityEngine;

public class MainCameraController : MonoBehaviour {
	public int screenHeight;
	public int screenWidth;

    public static int LEVEL;
    public static int BALLS;

    public GUISkin customSkin;

    void Start () {
        if (LEVEL == 0)
            LEVEL = 1;

        screenWidth = (int)Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;

        GameObject leftWall = GameObject.Find("LeftWall");
        // screenWidth is the truncated world x of the left screen edge. With an edge at -12.7 it
        // is -12, which moves LeftWall 6 right and RightWall 6 left.
        leftWall.transform.Translate(screenWidth + 18, 0, 0);

        GameObject rightWall = GameObject.Find("RightWall");
        rightWall.transform.Translate(-screenWidth - 18, 0, 0);
    }
	
	void Update () {
	    if (PlayerController.LIVES <= 0)
            Application.LoadLevel(4);

        if (BALLS <= 0)
            Application.LoadLevel(3);
	}
 
	void OnGUI() {
		screenHeight = (int)Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).y;
		screenWidth = (int)Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;
        GUI.skin = customSkin;
		GUI.Label(new Rect(screenWidth + 26, screenHeight + 10, 250, 100), "Lives: " + PlayerController.LIVES);
        GUI.Label(new Rect(screenWidth + 26, screenHeight + 24, 250, 100), "Score: " + PlayerController.SCORE);
	}
}
