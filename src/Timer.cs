/*
 * Counts down from the time given to SetTime once StartTimer runs, and shows the remaining time in
 * a GUIText on the same object. SaveTime freezes the count. When the count reaches zero,
 * PlayerLose is sent once to the object tagged MAIN. In testMode it only shows the time since the
 * level loaded.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    private float timeToWin;
    public bool testMode;

    private float timeLeft;
    private bool isSaveTime;
    private bool startTimer;

    private float startTime;

    private bool msgSend;

    public float GetTime()
    {
        return this.timeLeft;
    }

    public void SetTime(float time)
    {
        this.timeToWin = time;
    }

    public void SaveTime()
    {
        this.isSaveTime = true;
    }

    public void StartTimer()
    {
        this.startTimer = true;
        this.timeLeft = this.timeToWin;
        this.isSaveTime = false;
        this.msgSend = false;
    }

    private void Update()
    {
        if (!this.testMode)
        {
            if (this.startTimer)
            {
                // After SaveTime the count stops but the display keeps updating, so a finished
                // race keeps showing its final time.
                if (!this.isSaveTime)
                {
                    this.timeLeft -= Time.deltaTime;
                }

                if (this.timeLeft > 0)
                {
                    this.guiText.text = "Time: " + this.timeLeft.ToString("0.00");
                }
                else
                {
                    this.guiText.text = "Time is out ";
                    if (!this.msgSend)
                    {
                        GameObject.FindGameObjectWithTag("MAIN").SendMessage("PlayerLose");
                        this.msgSend = true;
                    }
                }
            }
            else
            {
                this.guiText.text = "Time: " + this.timeToWin.ToString("0.00");
            }

        }
        else
        {
            this.guiText.text = "Time: " + Time.timeSinceLevelLoad.ToString("0.00");
        }
    }
}
