/*
 * Shows the name entered on the name screen and the score saved under that name in PlayerPrefs.
 */
using UnityEngine;

public class ViewScoreController : MonoBehaviour {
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

        int savedScore;
        // PlayerPrefs.GetInt returns 0 when no score is stored under the key.
        savedScore = PlayerPrefs.GetInt(HighScoreController.playerNames);

        GUI.Label(new Rect(startX - 50, startY - 40, 400, 50), "Name: " + HighScoreController.playerNames + "   Score: " + savedScore);

   
    }
}
