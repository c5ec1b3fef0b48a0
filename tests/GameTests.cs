/*
 * Plays the console game through Program.Start and Program.Do, with output captured in a
 * StringWriter in place of standard output. Assertions are made on the last printed line, which is
 * the latest changed drawing or "quit". Where a test needs a set position, it reads the scripts'
 * static counters and object positions straight from Engine.objects. To reach a scene without
 * clicking through the menus, a test calls Engine.Load. To fix which throw comes first, a test
 * sets Random.seed. Engine and the scripts keep their state in statics, so the constructor resets
 * them before each test, and the assembly attribute keeps the tests from running at once.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's scenes on its commands, from a known state: the scripts' statics and no saved scores.
public class GameTests
{
    /// <summary>
    /// Drawings print as the loaded level's number, a colon, then each drawn item joined by " | ",
    /// with buttons in brackets and text areas in angle brackets.
    /// </summary>
    const string Menu = "0: Welcome to Shoot em! | [New Game!] | [View Score] | [Quit Game]";
    const string Between = "3: Congratulations! | [Next Level] | [View Score] | [Quit Game]";
    const string EndGame = "4: Name: | <> | [Submit Score]";
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        PlayerController.SCORE = MainCameraController.LEVEL = MainCameraController.BALLS = 0;
        PlayerController.LIVES = 3;
        // With no prefs file, every GetInt gives 0, so no score from an earlier test is seen.
        File.Delete(PlayerPrefs.path);
        Program.Start(output);
    }

    // Runs the commands and gives the last line printed.
    string Play(params string[] commands)
    {
        foreach (var command in commands)
            Program.Do(command);
        // Output is split on '\n' after TrimEnd, so the last piece carries no line ending even
        // where lines end in "\r\n".
        return output.ToString().TrimEnd().Split('\n').Last();
    }

    // Shoots each throw of level 1 as it comes, then lets the last bullet land.
    string ShootTenThrows() => Play(Enumerable.Repeat("wait 50", 10).SelectMany(w => new[] { w, "space" }).Append("wait 40").ToArray());

    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void MainMenuStartsANewGameAfterAFinishedOneOpensTheNameEntryAndQuits()
    {
        Assert.Equal(Menu, Play());
        PlayerController.SCORE = 7;
        PlayerController.LIVES = 0;
        MainCameraController.LEVEL = 3;
        // The stale score, lives and level set above are expected to be back at their starting
        // values once the new game has begun.
        Assert.Equal("2: Lives: 3 | Score: 0", Play("click New Game!", "wait"));
        Assert.Equal(1, MainCameraController.LEVEL);
        Program.Start(output);
        Assert.Equal("1: Name: | <> | [Get Your Score]", Play("click View Score"));
        Program.Start(output);
        Assert.Equal("quit", Play("click Quit Game"));
    }

    [Fact]
    public void ScoreLookUpShowsTheScoreSavedUnderTheName()
    {
        PlayerPrefs.SetInt("Ann", 7);
        Assert.Equal("5: Name: Ann   Score: 7", Play("click View Score", "type Ann", "click Get Your Score"));
    }

    [Fact]
    public void PlayerMovesWithinTheEdgesAndShootsBulletsThatLeaveTheScreen()
    {
        Play("click New Game!", "right 10", "space", "wait 10");
        Assert.Equal(2, At("Player").x, 3);
        Assert.Equal(6, At("Bullet").x, 3);
        Play("right 60");
        Assert.Null(GameObject.Find("Bullet"));
        Assert.Equal(12.67, At("Player").x, 2);
        Play("left 200");
        Assert.Equal(-12.67, At("Player").x, 2);
    }

    [Fact]
    public void LevelsThrowOneBallASecondThenBombsAndMultiBalls()
    {
        Play("click New Game!", "wait 49");
        Assert.Equal(10, MainCameraController.BALLS);
        Assert.Null(GameObject.Find("Ball"));
        Play("wait");
        // 13.33 is the screen's right edge in world units: 400 pixels over 30 pixels a unit, with
        // the camera at x 0.
        Assert.Equal((13.33, 10), (System.Math.Round(At("Ball").x, 2), At("Ball").y));

        // A ball that leaves the screen is counted off; a bomb that touches the player is not, as its throw was.
        var generator = GameObject.Find("BallsGenerator").GetComponent<BallsGenerator>();
        Object.Instantiate(generator.ball, new Vector3(-12, 0, 0), default);
        Object.Instantiate(generator.bomb, new Vector3(3, 10, 0), default);
        // 270 frames are 5.4 s, time enough for the extra ball to leave the screen and the bomb to
        // reach the player.
        Play("wait 270");
        Assert.Equal((1, 8), (PlayerController.LIVES, MainCameraController.BALLS));
        Assert.True(At("Ball").x < 5);

        // The seeds make the first throw a bomb at level 2, a multiball after 2 s at level 3.
        foreach (var (level, seed, wait, thrown, balls) in new[] { (2, 1, "wait 51", "Bomb", 19), (3, 32, "wait 101", "MultiBall", 30) })
        {
            // A fixed seed makes each Random.Range call repeat, so the kind of the first throw is
            // known.
            Random.seed = seed;
            MainCameraController.LEVEL = level;
            Engine.Load(2);
            Play(wait);
            Assert.NotNull(GameObject.Find(thrown));
            Assert.Equal(balls, MainCameraController.BALLS);
        }
    }

    [Fact]
    public void BulletsScoreByWhatTheyHit()
    {
        Play("click New Game!");
        var generator = GameObject.Find("BallsGenerator").GetComponent<BallsGenerator>();
        var smallBall = GameObject.Find("Player").GetComponent<PlayerController>().bullet.gameObject.GetComponent<BulletController>().smallBall;
        // Each tuple is the score, lives and balls expected after shooting that object; they add
        // up over the loop, as nothing is reset between shots.
        var shots = new[] { (generator.ball, 1, 3, 9), (generator.bomb, 0, 2, 9), (generator.multiBall, 2, 2, 10), (smallBall, 5, 2, 9) };
        foreach (var (thrown, score, lives, balls) in shots)
        {
            Object.Instantiate(thrown, new Vector3(3, 10, 0), default);
            Play("space", "wait 8");
            Assert.Equal((score, lives, balls), (PlayerController.SCORE, PlayerController.LIVES, MainCameraController.BALLS));
        }
        Assert.Equal("2: Lives: 2 | Score: 5", Play());
        Assert.Equal(new[] { 8f, 10f }, Engine.objects.Where(o => o.tag == "SmallBall").Select(o => o.transform.position.y));
    }

    [Fact]
    public void LevelEndsBetweenLevelsWhenEveryBallIsClearedAndInTheEndGameWithNoLivesLeft()
    {
        Play("click New Game!");
        Assert.Equal(Between, ShootTenThrows());
        Assert.Equal(10, PlayerController.SCORE);
        Program.Start(output);
        Assert.Equal(EndGame, Play("click New Game!", "wait 450"));
    }

    [Fact]
    public void MultiBallLevelEndsOnceItsSmallBallsAreShot()
    {
        Random.seed = 32;
        MainCameraController.LEVEL = 3;
        Engine.Load(2);
        Play("wait");
        // Setting both the generator's count and BALLS to 1 leaves only the multiball to clear.
        GameObject.Find("BallsGenerator").GetComponent<BallsGenerator>().balls = MainCameraController.BALLS = 1;
        Assert.Equal(EndGame, Play("wait 100", "space", "wait 40", "space", "wait 40", "space", "wait 40"));
        Assert.Equal(8, PlayerController.SCORE);
    }

    [Fact]
    public void BetweenLevelsRaisesTheLevelUpToTheEndGame()
    {
        MainCameraController.LEVEL = 1;
        Engine.Load(3);
        Assert.Equal(Between, Play("wait"));
        Assert.Equal("2: Lives: 3 | Score: 0", Play("click Next Level"));
        Assert.Equal((2, 20), (MainCameraController.LEVEL, MainCameraController.BALLS));
        Engine.Load(3);
        Assert.Equal("1: Name: | <> | [Get Your Score]", Play("click View Score"));
        Engine.Load(3);
        Assert.Equal(EndGame, Play("wait"));
        // LEVEL goes back to 1 so that the between-levels scene shows its menu again, as it did at
        // the start, rather than the end game.
        MainCameraController.LEVEL = 1;
        Engine.Load(3);
        Assert.Equal("quit", Play("click Quit Game"));
    }

    [Fact]
    public void BackgroundTakesTheLevelsMaterial()
    {
        for (int level = 1; level <= 3; level++)
        {
            MainCameraController.LEVEL = level;
            Engine.Load(2);
            Assert.Equal("Background 0.00 0.00 Level" + level, Play("wait", "show"));
        }
    }

    [Fact]
    public void SubmitScoreKeepsTheBestScoreUnderTheNameForTheNextRun()
    {
        PlayerController.SCORE = 5;
        Engine.Load(4);
        Assert.Equal(Menu, Play("type Ann", "click Submit Score"));
        PlayerController.SCORE = 3;
        Engine.Load(4);
        // The second, lower score is submitted under the same name, and the lookup below still
        // shows 5.
        Play("type Ann", "click Submit Score");
        // Restarting keeps the prefs file, so the saved scores carry over to the next run.
        Program.Start(output);
        Assert.Equal("5: Name: Ann   Score: 5", Play("click View Score", "type Ann", "click Get Your Score"));
    }
}
