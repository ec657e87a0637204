/*
 * Tests for the finish of the older race. The constructor builds the whole scene and steps one
 * frame so every component has started. The tests then cross markers with the "CarCollider" tag
 * through RaceScene.Cross and check the GUIText labels, PlayerPrefs, Time.timeScale, the pause
 * state and the loaded level. They also tap ButtonFinish at screen point (420, 55), both before
 * and after the win.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Finish gate of the older race: GameCarList, CheckpointTrigger, FinishTrigger, ButtonFinish.
/// </summary>
public class FinishGateTests : SceneTest
{
    /// <summary>
    /// Set in the constructor so a test can give it time and start it before crossing.
    /// </summary>
    private Timer timer;

    /// <summary>
    /// The older race scene: the markers sit under "Checkpoints", so RaceScene.Cross finds them.
    /// </summary>
    public FinishGateTests()
    {
        // Picks Car1, so the test expects Car0 removed, and Car1 and the camera rig moved to
        // StartPoint's (5, 0, 5).
        PlayerPrefs.SetInt("playerCar", 1);
        new GameObject("Multipurpose Camera Rig", typeof(AutoCam));
        new GameObject("StartPoint").transform.position = new Vector3(5f, 0f, 5f);
        GameObject cars = new GameObject("Cars");
        new GameObject("Car0").transform.SetParent(cars.transform);
        new GameObject("Car1").transform.SetParent(cars.transform);
        cars.AddComponent<GameCarList>();
        // RaceScene.Cross is given this same tag as the crossing collider.
        new GameObject("CarCollider", typeof(Collider)) { tag = "CarCollider" };
        this.timer = new GameObject("Timer", typeof(GUIText), typeof(Timer)).GetComponent<Timer>();
        new GameObject("YouWinLabel", typeof(GUIText)).GetComponent<GUIText>().enabled = false;
        new GameObject("NewCarLabel", typeof(GUIText)).GetComponent<GUIText>().enabled = false;
        TextButton<ButtonFinish>("ButtonFinish", "Next Level", 0.5f, 0.1f);
        new GameObject("Paused", typeof(Paused));
        GameObject checkpoints = new GameObject("Checkpoints");
        for (int id = 0; id < 3; id++)
        {
            GameObject marker = new GameObject("Checkpoint" + id, typeof(Collider));
            marker.transform.SetParent(checkpoints.transform);
            marker.AddComponent<CheckpointTrigger>().id = id;
        }
        GameObject finish = new GameObject("Finish", typeof(Collider));
        finish.transform.SetParent(checkpoints.transform);
        // One flag per CheckpointTrigger, matching ids 0 to 2 created above.
        finish.AddComponent<FinishTrigger>().checkpoint = new bool[3];
        Host.Register("preview", () => { });
        Host.Step(0.1f);
    }

    private static GUIText Label(string name)
    {
        return GameObject.Find(name).GetComponent<GUIText>();
    }

    [Fact]
    public void FinishAfterEveryCheckpointInOrderWins()
    {
        // Before any crossing, a tap on the finish button must not load "preview". After a finish
        // that skipped Checkpoint1, the button stays hidden. A full run 1, 2, Finish, with 30 s on
        // the timer, shows both win labels and "Next Level", and raises playerLevel to 1. The win
        // labels hide again within 5.1 s, and a tap then loads "preview".
        Assert.Equal(new Vector3(5f, 0f, 5f), GameObject.Find("Car1").transform.position);
        Assert.Null(GameObject.Find("Car0"));
        Assert.Equal(new Vector3(5f, 0f, 5f), GameObject.Find("Multipurpose Camera Rig").transform.position);
        this.timer.SetTime(30f);
        this.timer.StartTimer();
        Tap(420f, 55f);
        Assert.NotEqual("preview", Application.loadedLevelName);

        RaceScene.Cross("Checkpoint0", "CarCollider");
        RaceScene.Cross("Checkpoint2", "CarCollider");
        RaceScene.Cross("Finish", "CarCollider");
        Assert.False(Label("ButtonFinish").enabled);

        RaceScene.Cross("Checkpoint1", "CarCollider");
        RaceScene.Cross("Checkpoint2", "CarCollider");
        RaceScene.Cross("Finish", "CarCollider");
        Assert.True(Label("YouWinLabel").enabled);
        Assert.True(Label("NewCarLabel").enabled);
        Assert.Equal("Next Level", Label("ButtonFinish").text);
        Assert.True(Label("ButtonFinish").enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
        Host.Run(5.1f);
        Assert.False(Label("YouWinLabel").enabled);
        Assert.False(Label("NewCarLabel").enabled);

        Tap(420f, 55f);
        Assert.Equal("preview", Application.loadedLevelName);
    }

    [Fact]
    public void FinishWithNoTimeLeftOpensThePauseMenuOneSecondLater()
    {
        foreach (string marker in new string[] { "Checkpoint0", "Checkpoint1", "Checkpoint2", "Finish" })
        {
            RaceScene.Cross(marker, "CarCollider");
        }

        Assert.True(Label("ButtonFinish").enabled);
        Assert.Equal(string.Empty, Label("ButtonFinish").text);
        Assert.False(Label("YouWinLabel").enabled);
        Host.Run(0.9f);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(0.3f);
        Assert.True(GameObject.Find("Paused").GetComponent<Paused>().paused);
        Assert.Equal(0f, Time.timeScale);
    }
}
