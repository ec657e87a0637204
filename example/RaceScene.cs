using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The race scene, built in code as the engine would load it: objects named and tagged as the
/// scripts look them up, with their inspector values. Its player drives by trigger enters.
/// </summary>
public static class RaceScene
{
    /// <summary>
    /// This is both the key under which Host.Register stores the builder and the prefix of the
    /// PlayerPrefs key that Program reads, Level1Complete.
    /// </summary>
    public const string Name = "Level1";

    public static void Build()
    {
        GameObject rig = new GameObject("Multipurpose Camera Rig", typeof(AutoCam));
        // The camera is parented before it is positioned, so it stays 2 up and 6 behind the rig
        // wherever the rig moves.
        Place(new GameObject("MainCamera", typeof(Camera)) { tag = "MainCamera" }, rig, new Vector3(0f, 2f, -6f));
        GameObject startPoint = new GameObject("StartPoint");
        startPoint.transform.position = new Vector3(0f, 0f, 10f);

        GameObject player = new GameObject("PlayerCar", typeof(Rigidbody)) { tag = "Player" };
        // The Collider sits on this tagged child, not on PlayerCar, and Cross looks it up by the
        // tag.
        Place(new GameObject("CarCollider", typeof(Collider)) { tag = "CarCollider" }, player, Vector3.zero);
        GameObject posNumber = Place(new GameObject("PosNumber", typeof(SpriteRenderer), typeof(PosNumber)), player, new Vector3(0f, 2f, 0f));
        OpponentObserver observer = Place(new GameObject("PositionMarker"), player, Vector3.zero).AddComponent<OpponentObserver>();
        observer.isPlayer = true;
        observer.first = new Sprite { name = "1st" };
        observer.second = new Sprite { name = "2nd" };
        observer.posNumber = posNumber;
        // Tagged Opponent with its Collider on itself, so Cross with the CarCollider tag never
        // reaches it.
        GameObject opponent = new GameObject("OpponentCar", typeof(Rigidbody), typeof(Collider)) { tag = "Opponent" };
        opponent.transform.position = new Vector3(3f, 0f, 5f);

        new GameObject("Countdown", typeof(GUIText), typeof(Countdown));
        Timer timer = new GameObject("Timer", typeof(GUIText), typeof(Timer)).GetComponent<Timer>();
        PlayerMoney money = new GameObject("Money", typeof(RectTransform), typeof(Text), typeof(PlayerMoney)).GetComponent<PlayerMoney>();
        GameObject gameOver = new GameObject("GameOver", typeof(RectTransform));
        GameObject restart = Place(new GameObject("RestartButton", typeof(RectTransform), typeof(Button)), gameOver, Vector3.zero);
        GameObject pauseMenu = new GameObject("Paused", typeof(Paused));
        // The position is in viewport units: GetScreenRect scales it by the screen, giving (400,
        // 240) on the default 800 by 480.
        Place(new GameObject("Continue", typeof(GUIText), typeof(Continue)), pauseMenu, new Vector3(0.5f, 0.5f, 0f));
        new GameObject("CarAccelerator", typeof(GUITexture));
        new GameObject("CarBrakePedal", typeof(GUITexture));

        GameObject main = new GameObject("MAIN") { tag = "MAIN" };
        GameController game = main.AddComponent<GameController>();
        game.startPoint = startPoint.transform;
        game.autoCamera = rig;
        game.money = money;
        game.timer = timer;
        game.timeToWin = 60f;
        game.rewardForCheckpoint = 10;
        game.rewardForWin = 100;
        game.cars = new GameObject[] { player };
        GUIController gui = main.AddComponent<GUIController>();
        gui.messages = new GameObject("Messages", typeof(RectTransform), typeof(Text));
        gui.gameOverGUI = gameOver;
        gui.restartBtn = restart;
        gui.messagesGUI = new GameObject("MessagesGUI", typeof(RectTransform));
        // The prefab stays out of the scene: Find skips it, its behaviours never run, and level
        // loads keep it.
        gui.floatingMessages = Host.Prefab("FloatingMessage", typeof(RectTransform), typeof(Text), typeof(FloatingMessages));

        GameObject checkpoints = new GameObject("Checkpoints", typeof(Checkpoints));
        Marker(checkpoints, "StartLine", CheckpointType.StartLine, 0, 10f);
        Marker(checkpoints, "Checkpoint1", CheckpointType.Checkpoint, 0, 200f);
        Marker(checkpoints, "Checkpoint2", CheckpointType.Checkpoint, 1, 400f);
        Marker(checkpoints, "FinishLine", CheckpointType.FinishLine, 0, 600f);
    }

    /// <summary>
    /// The trigger enter that physics reports when the car with that tag reaches the named marker;
    /// an inactive marker receives nothing.
    /// </summary>
    public static void Cross(string marker, string carTag)
    {
        // Only direct children are searched; every one with that name gets the message, and an
        // unknown name sends nothing and logs nothing.
        foreach (Transform child in GameObject.Find("Checkpoints").transform)
        {
            if (child.name == marker)
            {
                // The car's Collider is the single argument, matching OnTriggerEnter(Collider); an
                // active marker with no behaviour that has that method logs a no-receiver error.
                child.SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(carTag).GetComponent<Collider>());
            }
        }
    }

    private static GameObject Place(GameObject child, GameObject parent, Vector3 localPosition)
    {
        child.transform.SetParent(parent.transform);
        child.transform.localPosition = localPosition;
        return child;
    }

    private static void Marker(GameObject checkpoints, string name, CheckpointType type, int index, float z)
    {
        Checkpoint marker = Place(new GameObject(name, typeof(Collider)), checkpoints, new Vector3(0f, 0f, z)).AddComponent<Checkpoint>();
        marker.checkpointType = type;
        marker.index = index;
    }
}
