/*
 * Plays single levels through the host's commands and checks the objects, prefs and timer text the
 * game leaves. Most tests open a level with StartLevel, which launches the menu, clicks Play and
 * Next and waits two seconds. AssertRoundEnded holds the immediate checks shared by the two ways a
 * round is lost, the timer running out and an obstacle hit; the game-over panel is checked after a
 * further wait. Objects are found by the names the example's scene builder gives them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Game
{
    static string Timer => Program.Find("GameTime").GetComponent<Text>().text;

    static void AssertRoundEnded()
    {
        Assert.True(Program.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Program.Find("Dashboard").GetComponent<RCC_UIDashboardDisplay>().enabled);
        Assert.True(Active("BW"));
        Assert.True(Active("EndCamera"));
        Assert.False(Active("RCCMainCamera"));
        Assert.False(Active("Contols"));
    }

    [Fact]
    public void NextFromTheLevelsPanelStartsTheFirstLevel()
    {
        StartLevel();
        Assert.Equal(1, PlayerPrefs.GetInt("CLevel"));
        Assert.True(Active("PlayerCar"));
        Assert.True(Active("Contols"));
        Assert.True(Listening("RCCMainCamera"));
        Assert.False(Listening("MenuCamera"));
        Assert.True(Active("Lev1"));
        // Of the fifteen levels, only Lev1 is expected to show.
        for (int n = 2; n <= 15; n++)
            Assert.False(Active("Lev" + n));
    }

    [Fact]
    public void ALevelOutsideOneToFifteenShowsNoLevel()
    {
        Launch("click Play");
        // Stored after Play and before Next, a CLevel of 15 is expected to leave every level and
        // the car hidden.
        PlayerPrefs.SetInt("CLevel", 15);
        Run("click Next", "wait 2");
        for (int n = 1; n <= 15; n++)
            Assert.False(Active("Lev" + n));
        Assert.False(Active("PlayerCar"));
    }

    [Fact]
    public void TheLevelPlacesTheCar()
    {
        StartLevel();
        var car = Program.Find("PlayerCar").transform;
        // Level 1's placement comes from the wiring in Program: X 10·1, Z 5·1 and Y rotation 15·1.
        Assert.Equal(new Vector3(10, 0, 5), car.localPosition);
        Assert.Equal(new Vector3(0, 15, 0), car.localEulerAngles);
    }

    [Fact]
    public void EachControlSchemeStoresShowsAndSetsTheController()
    {
        StartLevel();
        Assert.True(Active("SteeringButtons"));
        Assert.False(Active("TouchButtons") || Active("TiltButtons"));
        // Each scheme's click is expected to store its Control pref, show only its own button
        // group and set the controller: SetTilt gives Gyro, SetAcceleorometer gives TouchScreen
        // and SetSteering gives SteeringWheel.
        Run("click SetTilt");
        Assert.Equal(1, PlayerPrefs.GetInt("Control2"));
        Assert.True(Active("TiltButtons") && !Active("SteeringButtons"));
        Assert.Equal(RCC_Settings.MobileController.Gyro, RCC_Settings.Instance.mobileController);
        Run("click SetAcceleorometer");
        Assert.Equal(1, PlayerPrefs.GetInt("Control3"));
        Assert.True(Active("TouchButtons") && !Active("TiltButtons"));
        Assert.Equal(RCC_Settings.MobileController.TouchScreen, RCC_Settings.Instance.mobileController);
        Run("click SetSteering");
        Assert.Equal(1, PlayerPrefs.GetInt("Control1"));
        Assert.True(Active("SteeringButtons") && !Active("TouchButtons"));
        Assert.Equal(RCC_Settings.MobileController.SteeringWheel, RCC_Settings.Instance.mobileController);
    }

    [Fact]
    public void GasAndBrakeSetAndClearTheHandbrake()
    {
        StartLevel();
        var handBrake = Program.Find("HandBrake").GetComponent<RCC_UIController>();
        Run("click In");
        Assert.True(handBrake.pressing);
        Run("click Out");
        Assert.False(handBrake.pressing);
    }

    [Fact]
    public void TheTimerCountsDownAndEndsTheRound()
    {
        StartLevel();
        // The expected text follows StartLevel's two-second wait plus this one, counted from the
        // 60 seconds the round is wired with.
        Run("wait 1");
        Assert.Equal("00:58", Timer);
        // The round has ended here, but the game-over panel only appears within a further five
        // seconds.
        Run("wait 60");
        AssertRoundEnded();
        Assert.False(Active("GameOverPanel"));
        Run("wait 5");
        Assert.True(Active("GameOverPanel"));
    }

    [Fact]
    public void HittingTheObstacleEndsTheRound()
    {
        StartLevel("hit Obstacle1");
        AssertRoundEnded();
        Run("wait 5");
        Assert.True(Active("GameOverPanel"));
    }

    [Fact]
    public void CollisionsByOtherObjectsChangeNothing()
    {
        StartLevel();
        var other = new Collision { gameObject = Program.Find("Lev2") };
        // Sent directly, these collisions run no frame; the wait then gives any delayed panel time
        // to appear.
        Program.Find("Obstacle1").SendMessage("OnCollisionEnter", other);
        Program.Find("Finish1").SendMessage("OnCollisionEnter", other);
        Run("wait 5");
        Assert.False(Active("BW") || Active("GameOverPanel") || Active("LevelCompletePanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Lock2"));
    }

    [Fact]
    public void ReachingTheFinishCompletesTheLevelAndUnlocksTheNext()
    {
        StartLevel("hit Finish1");
        // Finish1 targets Lock2, so the next level's lock is expected to be stored as open.
        Assert.False(Active("GameTime"));
        Assert.True(Program.Find("PlayerCar").GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(1, PlayerPrefs.GetInt("Lock2"));
        Run("wait 5");
        Assert.True(Active("LevelCompletePanel"));
        Run("click MainMenu", "wait 1", "click Play", "wait 1");
        // Back at the levels panel, Lock2 is now hidden.
        Assert.False(Active("Lock2"));
    }

    [Fact]
    public void NextFromLevelCompleteStartsTheNextLevel()
    {
        StartLevel("hit Finish1", "wait 5", "click Next", "wait 2");
        Assert.Equal(2, PlayerPrefs.GetInt("CLevel"));
        Assert.True(Active("Lev2") && !Active("Lev1"));
        // Level 2's placement is X 10·2 and Z 5·2.
        Assert.Equal(new Vector3(20, 0, 10), Program.Find("PlayerCar").transform.localPosition);
    }

    [Fact]
    public void PauseStopsTheTimerUntilResume()
    {
        StartLevel("click Pause");
        var shown = Timer;
        Run("wait 3");
        Assert.True(Active("PausePanel"));
        // With timeScale 0, deltaTime is 0, so the timer stands still while wait keeps running
        // frames.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(shown, Timer);
        // Waits a little over a second, so the whole-second display can change.
        Run("click Resume", "wait 1.1");
        Assert.False(Active("PausePanel"));
        Assert.NotEqual(shown, Timer);
    }

    [Fact]
    public void RestartStartsTheSameLevelWithAFullTimer()
    {
        StartLevel("wait 3", "click Restart", "wait 2");
        Assert.True(Active("Lev1"));
        Assert.Equal("00:59", Timer);
    }

    [Fact]
    public void MainMenuShowsLoadingThenTheMenuAtLevelZero()
    {
        StartLevel();
        // Sent without a frame, so the loading panel is checked before any frame runs.
        Program.Find("Canvas").SendMessage("MainMenu");
        Assert.True(Active("LoadingPanel"));
        Run("wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("CLevel"));
        Assert.True(Active("MainMenuPanel"));
        Assert.False(Active("PlayerCar"));
    }
}
