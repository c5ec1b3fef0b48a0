using UnityEngine;

/**
 * An example of how to code a basic left and right movement
 * with edge of screen detection
 **/
public class PlayerController : MonoBehaviour
{
    // Public variables available in the Unity editor.
    public int speed;

    public float leftMargin;
    public float rightMargin;
    public float amountToMoveHorizontal;

    public Rigidbody bullet;

    public static int SCORE;
    /// <summary>
    /// This initialiser runs once; later games get their 3 lives from the main menu.
    /// </summary>
    public static int LIVES = 3;

    // CodeBlock - Start
    void Start()
    {
    }
    // CodeBlock - Start

    // CodeBlock - Update
    void Update()
    {
        // Finds the edges of the screen
        leftMargin = Camera.main.ScreenToWorldPoint(new Vector3( 20, 0, 0)).x;
        // Insets both edges by 20 pixels. It is recomputed every frame so it follows screen
        // resizes.
        rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width - 20, 0, 0)).x;

        // Move the player left and right
        amountToMoveHorizontal = speed * Input.GetAxis("Horizontal") * Time.deltaTime;
        transform.Translate(amountToMoveHorizontal, 0, 0);

        // Clamps after moving, so the player never stays past either margin at frame end.
        if (transform.position.x < leftMargin)
        {
            Vector3 tempVector = transform.position;

            tempVector.x = leftMargin;
            transform.position = tempVector;
        }

        if (transform.position.x > rightMargin)
        {
            Vector3 tempVector = transform.position;

            tempVector.x = rightMargin;
            transform.position = tempVector;
        }

        // Shoot a bullet when pressing space
        if (Input.GetKeyDown("space"))
            Instantiate(bullet, new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z), transform.rotation);
    }
    // CodeBlock - Update
}
