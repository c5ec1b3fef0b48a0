using UnityEngine;

/**
 * An example of how to create a projctile that moves in a direction for a use similar
 * to a gun or other weapon.
 **/
public class BulletController : MonoBehaviour
{
    // Public variables available in the Unity editor.
    public int speed;
    public Rigidbody smallBall;

    // CodeBlock - Start
    void Start()
    {
    }
    // CodeBlock - Start

    // CodeBlock - Update
    void Update()
    {
        float moveToRight = speed * Time.deltaTime;

        transform.Translate(Vector3.right * moveToRight);
    }
    // CodeBlock - Update

    // CodeBlock - OnTriggerEnter
    void OnTriggerEnter(Collider otherObject)
    {
        // Plain ball: +1 score, one fewer ball to clear.
        if (otherObject.gameObject.tag == "Ball")
        {
            Destroy(otherObject.gameObject);
            Destroy(this.gameObject);

            PlayerController.SCORE += 1;
            MainCameraController.BALLS -= 1;
        }

        // No BALLS change, since bombs were subtracted when spawned.
        if (otherObject.gameObject.tag == "Bomb")
        {
            Destroy(otherObject.gameObject);
            Destroy(this.gameObject);

            PlayerController.SCORE -= 1;
            PlayerController.LIVES -= 1;
        }

        // Net BALLS change is +1: the multi-ball is cleared but two small balls are added, at
        // heights 8 and 10.
        if (otherObject.gameObject.tag == "MultiBall")
        {
            Destroy(otherObject.gameObject);
            Destroy(this.gameObject);

            PlayerController.SCORE += 2;
            MainCameraController.BALLS -= 1;

            float rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;
            Instantiate(smallBall, new Vector3(-rightMargin, 8, 0), transform.rotation);
            Instantiate(smallBall, new Vector3(-rightMargin, 10, 0), transform.rotation);

            MainCameraController.BALLS += 2;
        }

        // Small balls score most: +3 each.
        if (otherObject.gameObject.tag == "SmallBall")
        {
            Destroy(otherObject.gameObject);
            Destroy(this.gameObject);

            PlayerController.SCORE += 3;
            MainCameraController.BALLS -= 1;
        }
    }
    // CodeBlock - OnTriggerEnter

    // CodeBlock - OnBecameInvisible
    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }
    // CodeBlock - OnBecameInvisible
}
