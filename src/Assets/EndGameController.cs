/*
 * Draws a name field (at most 10 characters) and a submit button placed relative to where the
 * world origin appears on screen. On submit, it stores PlayerController.SCORE in PlayerPrefs under
 * the typed name and then loads scene index 0.
 */
using UnityEngine;

public class EndGameController : MonoBehaviour
{
    public string playerName;

    public string savedName;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnGUI()
    {
        float guiX = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).x;
        float guiY = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0)).y;
        GUI.Label(new Rect(guiX - 150, guiY + 30, 50, 25), "Name:");
        playerName = GUI.TextArea(new Rect(guiX - 50, guiY + 30, 100, 25), playerName, 10);
        if (GUI.Button(new Rect(guiX - 150, guiY + 80, 200, 50), "Submit Score"))
        {
            SaveName(playerName, PlayerController.SCORE);
        }
    }

    public virtual void SaveName(string playerName, int score)
    {
        // GetInt returns 0 for an unknown name, so a new name keeps any positive score; an equal
        // or lower score leaves the stored best unchanged.
        int existingScore = PlayerPrefs.GetInt(playerName);
        if (score > existingScore)
        {
            PlayerPrefs.SetInt(playerName, score);
        }

        Application.LoadLevel(0);
    }
}
