/*
 * Runs one race. On wake it activates only the car stored under SelectedCarIndex and places it at
 * startPoint; Start then gives that car to the AutoCam and loads timeToWin into the Timer.
 * Checkpoint and finish triggers report here. Checkpoint pay depends on isPlayerFirst, which
 * OpponentObserver keeps updated, and the finish decides win or loss from the remaining time and
 * whether FinishLineTriggeredByOpponent came first. Winning or losing freezes time and audio, and
 * both button handlers undo that before loading another scene.
 */
using System.Collections;
using UnityEngine;

public class GameController : MonoBehaviour
{
    public Transform startPoint;
    public GameObject autoCamera;

    public PlayerMoney money;
    public Timer timer;
    public float timeToWin;
    public int rewardForCheckpoint;
    public int rewardForWin;
    public GameObject[] cars;

    [HideInInspector]
    public bool isPlayerFirst;

    private GUIController guiCtrl;

    private GameObject curCar;

    private bool opponentFinishedFirst;

    /// <summary>
    /// LoadCar runs in Awake so that curCar exists before Start passes its transform to the camera.
    /// </summary>
    private void Awake()
    {
        LoadCar();
    }

    private void Start()
    {
        this.timer.SetTime(this.timeToWin);
        this.guiCtrl = this.GetComponent<GUIController>();

        this.autoCamera.GetComponent<AutoCam>().SetTarget(this.curCar.transform);
    }

    public void StartTimer()
    {
        this.timer.StartTimer();
    }

    private void LoadCar()
    {
        // With no stored index the first car is used; a stored index must be below cars.Length or
        // the indexing throws.
        int carIndex = 0;
        if (PlayerPrefs.HasKey("SelectedCarIndex"))
        {
            carIndex = PlayerPrefs.GetInt("SelectedCarIndex");
        }

        foreach (GameObject go in this.cars)
        {
            go.SetActive(false);
        }
        this.curCar = this.cars[carIndex];
        this.curCar.SetActive(true);
        
        this.curCar.transform.position = this.startPoint.position;
        this.curCar.transform.rotation = this.startPoint.rotation;
    }

    public void CheckpointTriggered()
    {
        int reward = this.rewardForCheckpoint;
        if (!this.isPlayerFirst)
        {
            // Second place gets half, rounded down, so a reward of 25 pays 12.
            reward = Mathf.FloorToInt(this.rewardForCheckpoint * 0.5f);
        }
        this.money.AddMoney(reward, false);

        this.guiCtrl.ShowFloatingMessage("+" + reward);
    }

    public void FinishLineTriggered()
    {
        if (this.timer.GetTime() > 0)
        {
            this.timer.SaveTime();
            if (!this.opponentFinishedFirst)
            {
                this.StartCoroutine("Winner");
            }
            else
            {
                PlayerLose();
            }
        }
    }

    public void FinishLineTriggeredByOpponent()
    {
        this.opponentFinishedFirst = true;
    }

    private IEnumerator Winner()
    {
        // The one-second wait runs in scaled time, so it ends before timeScale becomes zero; the
        // level is then marked under its scene name plus Complete, the key Level reads.
        yield return new WaitForSeconds(1);
        Time.timeScale = 0;
        AudioListener.pause = true;
        this.money.AddMoney(this.rewardForWin, false);
        PlayerPrefs.SetInt(Application.loadedLevelName + "Complete", 1);
        this.guiCtrl.PlayerWin();
    }

    /// <summary>
    /// Also reached through SendMessage from Timer when the countdown reaches zero.
    /// </summary>
    private void PlayerLose()
    {
        Time.timeScale = 0;
        AudioListener.pause = true;
        this.guiCtrl.PlayerLose();
    }

    public void OnBtnRestart()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        Application.LoadLevel("preview");
    }

    public void OnBtnMainMenu()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        Application.LoadLevel("menu");
    }
}
