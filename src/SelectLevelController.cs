/*
 * Animates the level choice. Level buttons report presses through SendMessage to
 * OnBtnLevelPressed, which hides every other LevelButton-tagged object and slides the pressed one
 * to the local origin. When it arrives, the loading label replaces the select label, and after
 * waitForAds seconds the scene named by that button's Level component loads.
 */
using UnityEngine;

public class SelectLevelController : MonoBehaviour
{
    public GameObject loadingLbl;
    public GameObject selectLevelLbl;
    public float speed = 100.0F;
    public float waitForAds = 5;

    private GameObject[] buttons;
    private Vector3 end = Vector3.zero;
    private Vector3 start;
    private bool isMoving;
    private float startTime;
    private float journeyLength;
    private GameObject pressedButton;

    private void Start()
    {
        this.buttons = GameObject.FindGameObjectsWithTag("LevelButton");
    }

    private void Update()
    {
        if (this.isMoving)
        {
            // Progress is distance travelled at speed units per second over the path length; with
            // length 200 and speed 100 the button arrives after two seconds.
            float distCovered = (Time.time - this.startTime) * this.speed;
            float fracJourney = distCovered / this.journeyLength;
            this.pressedButton.transform.localPosition = Vector3.Lerp(this.start, this.end, fracJourney);

            // Lerp clamps its fraction at one, so the position lands exactly on end and this check
            // becomes true.
            if (this.pressedButton.transform.localPosition == this.end)
            {
                this.isMoving = false;
                this.loadingLbl.SetActive(true);
                this.selectLevelLbl.SetActive(false);
                this.Invoke("LoadGame", this.waitForAds);
            }
        }
    }

    private void OnBtnLevelPressed(GameObject _pressedButton)
    {
        this.pressedButton = _pressedButton;
        foreach (GameObject go in this.buttons)
        {
            if (this.pressedButton != go)
            {
                go.SetActive(false);
            }
        }

        this.start = this.pressedButton.transform.localPosition;
        this.startTime = Time.time;
        this.journeyLength = Vector3.Distance(this.start, this.end);
        this.isMoving = true;
    }

    private void LoadGame()
    {
        Application.LoadLevel(this.pressedButton.GetComponent<Level>().levelName);
    }

    public void WaitAds(bool wait)
    {
        if (wait)
        {
            CancelInvoke("LoadGame");
        }
        else
        {
            this.LoadGame();
        }
    }
}
