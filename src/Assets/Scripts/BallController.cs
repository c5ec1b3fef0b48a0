/*
 * Moves a spawned ball or bomb, and removes it when it touches the player or leaves the view,
 * keeping the shared lives and remaining-ball counters in step.
 */
using UnityEngine;

public class BallController : MonoBehaviour {

    void Start()
    {

    }

    void Update()
    {
        rigidbody.AddRelativeForce(Vector3.left * 1);
    }

    void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == "Player")
        {
            Destroy(this.gameObject);
            PlayerController.LIVES -= 1;
            // Bombs skip this step because their spawn already counted them off BALLS.
            if (gameObject.tag != "Bomb")
                MainCameraController.BALLS -= 1;
        }
    }

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
        if (gameObject.tag != "Bomb")
            MainCameraController.BALLS -= 1;
    }
}
