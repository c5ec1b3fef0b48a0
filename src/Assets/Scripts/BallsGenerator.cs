/*
 * Spawns the current level's balls at a fixed interval and sends the game to scene 3 once the
 * shared BALLS counter reaches zero. Start picks the ball total and interval from
 * MainCameraController.LEVEL and schedules one of three throw methods. Each throw spends one local
 * ball and places a ball, bomb or multi-ball at height 10, at the negated x of the screen's left
 * edge. Other scripts lower BALLS as balls are hit or lost, so the local count only limits
 * spawning.
 */
using UnityEngine;

public class BallsGenerator : MonoBehaviour
{

    public Rigidbody ball;

    public Rigidbody bomb;

    public Rigidbody multiBall;

    public static Rigidbody smallBall;

    public int balls;

    public int timer;

    void Start()
    {
        if (MainCameraController.LEVEL == 1) {
            MainCameraController.BALLS = 10;
            // Integer Random.Range excludes its upper bound, so this always yields 1 second.
            timer = Random.Range(1, 2);
            balls = MainCameraController.BALLS;

            if (balls >= 1)
                InvokeRepeating("ThrowBallsLevel1", timer, timer);
        }

        if (MainCameraController.LEVEL == 2)
        {
            MainCameraController.BALLS = 20;
            timer = Random.Range(1, 2);
            balls = MainCameraController.BALLS;

            if (balls >= 1)
                InvokeRepeating("ThrowBallsLevel2", timer, timer);
        }

        if (MainCameraController.LEVEL == 3)
        {
            MainCameraController.BALLS = 30;
            // This yields 1 to 4 seconds.
            timer = Random.Range(1, 5);
            balls = MainCameraController.BALLS;

            if (balls >= 1)
                InvokeRepeating("ThrowBallsLevel3", timer, timer);
        }
    }

    void Update()
    {
        if (MainCameraController.BALLS <= 0)
            Application.LoadLevel(3);
    }

    void ThrowBallsLevel1()
    {
        if (balls >= 1)
        {
            float rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;
            Instantiate(ball, new Vector3(-rightMargin, 10, 0), transform.rotation);

            balls -= 1;
        }
    }

    void ThrowBallsLevel2()
    {
        if (balls >= 1)
        {
            float rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;
            // Range(1, 10) gives 1 to 9, so a bomb comes about one throw in nine.
            int numberOfBombs = Random.Range(1, 10);

            if (numberOfBombs == 1)
            {
                Instantiate(bomb, new Vector3(-rightMargin, 10, 0), transform.rotation);
                // A bullet hitting a bomb doesn't lower BALLS, and BallController skips bombs, so
                // the bomb is counted off here.
                MainCameraController.BALLS -= 1;
            }
            else
                Instantiate(ball, new Vector3(-rightMargin, 10, 0), transform.rotation);

            balls -= 1;
        }
    }

    void ThrowBallsLevel3()
    {
        if (balls >= 1)
        {
            float rightMargin = Camera.main.ScreenToWorldPoint(new Vector3(0, Screen.height, 0)).x;
            int numberOfBombs = Random.Range(1, 10);

            if (numberOfBombs == 1)
            {
                Instantiate(bomb, new Vector3(-rightMargin, 10, 0), transform.rotation);
                MainCameraController.BALLS -= 1;
            }

            else if (numberOfBombs == 2)
            {
                // A multi-ball stays counted, because BulletController adds two small balls to
                // BALLS when it is hit.
                Instantiate(multiBall, new Vector3(-rightMargin, 10, 0), transform.rotation);
            }

            else
                Instantiate(ball, new Vector3(-rightMargin, 10, 0), transform.rotation);

            balls -= 1;
        }
    }
}
