/*
 * Loads the race scene built by RaceScene, whose GameController sits on MAIN, and runs its
 * countdown. The tests then fire trigger crossings of the start line, two checkpoints and the
 * finish line by the player's CarCollider or the Opponent. They check checkpoint rewards, the
 * timer, win and lose messages, the stored completion flag, time and sound state, and the place
 * marker. A lost or won race leaves time stopped, and the menu and restart buttons must restore
 * it.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Race, countdown and race position, in the example's race scene.
/// </summary>
public class RaceTests : SceneTest
{
    private GameController game;

    /// <summary>
    /// Loads the race scene, lets the test set inspector values before its first frame, and runs
    /// the countdown out.
    /// </summary>
    private void StartRace(System.Action<GameController> setUp = null)
    {
        Host.Register(RaceScene.Name, RaceScene.Build);
        // Empty targets for the restart and main-menu buttons.
        Host.Register("preview", () => { });
        Host.Register("menu", () => { });
        Host.Load(RaceScene.Name);
        this.game = GameObject.Find("MAIN").GetComponent<GameController>();
        if (setUp != null)
        {
            setUp(this.game);
        }
        Host.Run(4f);
    }

    private static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    /// <summary>
    /// Takes the last child of MessagesGUI, which is the newest floating message; it fails if there
    /// are none.
    /// </summary>
    private static string FloatingMessage()
    {
        Transform message = null;
        foreach (Transform child in GameObject.Find("MessagesGUI").transform)
        {
            message = child;
        }
        return message.GetComponent<Text>().text;
    }

    private static void AssertLost()
    {
        Assert.Equal("YOU LOSE", Text("Messages"));
        // Relies on Unity's object-to-bool conversion, which is true only for an existing object.
        Assert.True(GameObject.Find("RestartButton"));
        Assert.Equal(0, PlayerPrefs.GetInt(RaceScene.Name + "Complete"));
        Assert.Equal(0f, Time.timeScale);
    }

    private static void AssertSceneLoadedWithTimeAndSoundOn(string scene)
    {
        Host.Step(0.1f);
        Assert.Equal(scene, Application.loadedLevelName);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void WonRacePaysRewardsAndStoresTheCompleteFlag()
    {
        this.StartRace();
        GameObject finishLine = GameObject.Find("FinishLine");
        // The finish line appears only after both checkpoints are crossed.
        Assert.Null(finishLine);

        Host.Run(1f);
        RaceScene.Cross("StartLine", "CarCollider");
        // The timer still reads 60 after the extra second, once the start line is crossed.
        Assert.Equal(60f, this.game.timer.GetTime());
        RaceScene.Cross("Checkpoint1", "CarCollider");
        Assert.Equal("+10", FloatingMessage());
        Assert.Null(GameObject.Find("FinishLine"));
        RaceScene.Cross("Checkpoint2", "CarCollider");
        // Two checkpoints at 10 each give 20.
        Assert.Equal("money: 20", Text("Money"));
        Assert.NotNull(GameObject.Find("FinishLine"));

        RaceScene.Cross("FinishLine", "CarCollider");
        Host.Run(0.8f);
        // The result shows between 0.8 and 1.2 s after the finish.
        Assert.Null(GameObject.Find("Messages"));
        Host.Run(0.4f);
        Assert.Equal("YOU WIN", Text("Messages"));
        Assert.False(GameObject.Find("RestartButton"));
        // 120 is the 20 from the checkpoints plus 100 for the win.
        Assert.Equal("money: 120", Text("Money"));
        Assert.Equal(1, PlayerPrefs.GetInt(RaceScene.Name + "Complete"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(AudioListener.pause);

        this.game.OnBtnMainMenu();
        AssertSceneLoadedWithTimeAndSoundOn("menu");
    }

    [Fact]
    public void CheckpointPassedWhileSecondPaysHalfRoundedDown()
    {
        this.StartRace(game => game.rewardForCheckpoint = 15);
        // The opponent is put ahead, and one step lets the race place update, so the player is
        // second at the checkpoint.
        GameObject.FindGameObjectWithTag("Opponent").transform.position = new Vector3(0f, 0f, 20f);
        Host.Step(0.1f);

        RaceScene.Cross("StartLine", "CarCollider");
        RaceScene.Cross("Checkpoint1", "CarCollider");

        // Half of 15 rounded down is 7, shown and paid.
        Assert.Equal("+7", FloatingMessage());
        Assert.Equal("money: 7", Text("Money"));
    }

    [Fact]
    public void OpponentFirstAtTheFinishLosesAndRestartLoadsPreview()
    {
        this.StartRace();
        RaceScene.Cross("StartLine", "CarCollider");
        RaceScene.Cross("Checkpoint1", "CarCollider");
        RaceScene.Cross("Checkpoint2", "CarCollider");
        // The opponent reaches the finish first, so the race is lost even though the player
        // crossed both checkpoints.
        RaceScene.Cross("FinishLine", "Opponent");
        RaceScene.Cross("FinishLine", "CarCollider");
        Host.Run(1.5f);

        AssertLost();

        this.game.OnBtnRestart();
        AssertSceneLoadedWithTimeAndSoundOn("preview");
    }

    [Fact]
    public void TimeOutLoses()
    {
        // With 2 s to win, the race times out within the 2.5 s run.
        this.StartRace(game => game.timeToWin = 2f);
        RaceScene.Cross("StartLine", "CarCollider");
        Host.Run(2.5f);

        // The expected text includes its trailing space.
        Assert.Equal("Time is out ", GameObject.Find("Timer").GetComponent<GUIText>().text);
        AssertLost();
    }

    [Fact]
    public void CountdownHoldsTheCarsThenStartsTheTimer()
    {
        Host.Register(RaceScene.Name, RaceScene.Build);
        Host.Load(RaceScene.Name);
        GUIText countdown = GameObject.Find("Countdown").GetComponent<GUIText>();
        Rigidbody player = GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>();
        Rigidbody opponent = GameObject.FindGameObjectWithTag("Opponent").GetComponent<Rigidbody>();
        Host.Step(0.1f);
        // Appends each new countdown text once, in order, while the loop checks that both cars
        // stay kinematic until "GO !!!".
        string shown = countdown.text;
        while (countdown.text != "GO !!!")
        {
            Assert.True(player.isKinematic && opponent.isKinematic);
            Host.Step(0.1f);
            if (!shown.EndsWith(countdown.text))
            {
                shown += countdown.text;
            }
        }

        Assert.Equal("4321GO !!!", shown);
        Assert.False(player.isKinematic || opponent.isKinematic);
        Host.Run(0.5f);
        // Half a second after GO, the timer reads 59 with two decimals.
        Assert.Matches(@"^Time: 59\.\d\d$", GameObject.Find("Timer").GetComponent<GUIText>().text);
        Host.Run(1.6f);
        // The countdown label is off 2.1 s after GO.
        Assert.False(countdown.enabled);
    }

    [Fact]
    public void MarkerShowsThePlaceWithinRangeAndTheNumberFacesTheCamera()
    {
        this.StartRace();
        SpriteRenderer place = GameObject.Find("PosNumber").GetComponent<SpriteRenderer>();
        Transform opponent = GameObject.FindGameObjectWithTag("Opponent").transform;
        Assert.Equal("1st", place.sprite.name);
        Assert.True(this.game.isPlayerFirst);
        // The number is turned to face the camera, which gives a yaw of 180°.
        Assert.Equal(180f, place.transform.eulerAngles.y, 2);

        opponent.position = new Vector3(-3f, 0f, 15f);
        Host.Step(0.1f);
        Assert.Equal("2nd", place.sprite.name);
        Assert.False(this.game.isPlayerFirst);

        // An opponent 30 units behind does not change the marker, which keeps showing 2nd.
        opponent.position = new Vector3(0f, 0f, -30f);
        Host.Step(0.1f);
        Assert.Equal("2nd", place.sprite.name);
    }
}
