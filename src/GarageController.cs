/*
 * Drives the garage scene. It shows one car from cars at a time, and the next and previous buttons
 * cycle through them with wrap-around. Each shown car is checked against its CarLocked component
 * and its Car<index>Open flag in PlayerPrefs to choose between the buy and select controls of
 * GarageGUIController. Buying subtracts the price through PlayerMoney and stores the open flag.
 * Selecting stores SelectedCarIndex, which GameController reads when a race loads, and returns to
 * the menu after one second.
 */
using System.Collections;
using UnityEngine;

public class GarageController : MonoBehaviour
{
    public PlayerMoney money;
    public GameObject[] cars;
    public int rewardForVideo;

    /// <summary>
    /// curCarIndex is the car on display; selCarIndex is the car stored as selected, and it stays 0
    /// when no key exists.
    /// </summary>
    private int curCarIndex;
    private int selCarIndex;

    private GarageGUIController guiController;

    private string menuSceneName = "menu";

    private void Start()
    {
        this.guiController = this.GetComponent<GarageGUIController>();

        if (PlayerPrefs.HasKey("SelectedCarIndex"))
        {
            this.selCarIndex = PlayerPrefs.GetInt("SelectedCarIndex");
        }

        this.curCarIndex = this.selCarIndex;
        this.ShowCar(this.curCarIndex);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Application.LoadLevel(this.menuSceneName);
        }
    }

    /// <summary>
    /// Started by name through StartCoroutine from OnBtnSelect, so the menu loads one second after
    /// the selection is saved.
    /// </summary>
    private IEnumerator OnBtnExit()
    {
        yield return new WaitForSeconds(1);
        Application.LoadLevel(this.menuSceneName);
    }

    public void OnBtnNext()
    {
        this.curCarIndex++;
        // Past the last car the index wraps to 0, and OnBtnPrev wraps -1 to the last index; with
        // three cars, 2 goes to 0 and 0 goes back to 2.
        if (this.curCarIndex == this.cars.Length)
        {
            this.curCarIndex = 0;
        }
        this.ShowCar(this.curCarIndex);
    }

    public void OnBtnPrev()
    {
        this.curCarIndex--;
        if (this.curCarIndex == -1)
        {
            this.curCarIndex = this.cars.Length - 1;
        }
        this.ShowCar(this.curCarIndex);
    }

    public void OnBtnBuy()
    {
        int curMoney = this.money.GetMoney();
        int carPrice = this.cars[this.curCarIndex].GetComponent<CarLocked>().carPrice;
        // With too little money nothing happens and no message is shown.
        if (curMoney >= carPrice)
        {
            this.PlayerBuyCar();
        }
    }

    public void OnBtnSelect()
    {
        this.selCarIndex = this.curCarIndex;
        PlayerPrefs.SetInt("SelectedCarIndex", this.selCarIndex);
        this.ShowCar(this.curCarIndex);

        this.StartCoroutine("OnBtnExit");
    }

    private void ShowCar(int index)
    {
        foreach (GameObject go in this.cars)
        {
            go.SetActive(false);
        }
        this.cars[index].SetActive(true);

        this.CheckCarLock();
    }

    private void CheckCarLock()
    {
        CarLocked cur = this.cars[curCarIndex].GetComponent<CarLocked>();
        if (cur.carLocked)
        {
            // A car marked locked stays locked unless its open flag is exactly 1; a car whose
            // component is already unlocked is not checked against PlayerPrefs.
            int open = 0;
            if (PlayerPrefs.HasKey("Car" + this.curCarIndex + "Open"))
            {
                open = PlayerPrefs.GetInt("Car" + this.curCarIndex + "Open");
            }

            if (open == 0)
            {
                cur.carLocked = true;
            }
            else
            {
                if (open == 1)
                {
                    cur.carLocked = false;
                }
            }
        }

        if (cur.carLocked)
        {
            this.guiController.CarLocked(true);
            this.guiController.SetPrice(cur.carPrice);
        }
        else
        {
            this.guiController.CarLocked(false);
            this.CheckCarSelect();
        }
    }

    private void CheckCarSelect()
    {
        if (this.curCarIndex == this.selCarIndex)
        {
            this.guiController.CarSelected(true);
        }
        else
        {
            this.guiController.CarSelected(false);
        }
    }

    /// <summary>
    /// Reached through SendMessage from AdsManager when a reward video was watched.
    /// </summary>
    private void FreeCoinsReward()
    {
        this.money.AddMoney(this.rewardForVideo, true);
    }

    public void PlayerBuyCar()
    {
        int carPrice = this.cars[this.curCarIndex].GetComponent<CarLocked>().carPrice;
        this.money.AddMoney(-carPrice, false);

        PlayerPrefs.SetInt("Car" + this.curCarIndex + "Open", 1);
        this.cars[this.curCarIndex].GetComponent<CarLocked>().carLocked = false;

        this.ShowCar(this.curCarIndex);
    }
}
