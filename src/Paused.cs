using UnityEngine;

/// <summary>
/// The pause menu is this object's children, and Escape toggles it.
/// </summary>
public class Paused : MonoBehaviour
{
    public bool paused;

    private Transform carAcceleratorT;
    private Transform carBrakePedalT;

    void Start()
    {
        foreach (Transform child in this.transform)
        {
            child.gameObject.SetActive(false);                  // All hidden for default!
        }
        InitGO();
    }

    private void InitGO()
    {
        // GameObject.Find returns null for a missing object, and .transform then throws. The catch
        // leaves the field null, and the pedal code checks for that.
        try
        {
            this.carAcceleratorT = GameObject.Find("CarAccelerator").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject CarAccelerator not found. This is NO GOOD !");
        }

        try
        {
            this.carBrakePedalT = GameObject.Find("CarBrakePedal").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject CarBrakePedal not found. This is NO GOOD !");
        }
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {                       // Escape input detected!
            SetPause();                                         // so Set the Pause
        }
    }

    private void Pause()
    {
        AudioListener.pause = true;                                 // Pause all game sounds
        foreach (Transform child in this.transform)
        {
            child.gameObject.SetActive(true);                  // Show the pause menu
        }

        // The pedal GUITextures are disabled while paused and enabled again in Unpause.
        if (this.carAcceleratorT)
        {
            this.carAcceleratorT.gameObject.GetComponent<GUITexture>().enabled = false;
        }
        if (this.carBrakePedalT)
        {
            this.carBrakePedalT.gameObject.GetComponent<GUITexture>().enabled = false;
        }

        // Time.timeScale 0 also stops Invoke and WaitForSeconds timers in the scene until Unpause.
        Time.timeScale = 0;                                     // No more time scale so Pause in Game!
        this.paused = true;                                         // Paused true for SetPause();
    }

    private void Unpause()
    {
        AudioListener.pause = false;                                 // UnPause all game sounds
        foreach (Transform child in this.transform)
        {
            child.gameObject.SetActive(false);                  // Hide the pause menu
        }

        if (this.carAcceleratorT)
        {
            this.carAcceleratorT.gameObject.GetComponent<GUITexture>().enabled = true;
        }
        if (this.carBrakePedalT)
        {
            this.carBrakePedalT.gameObject.GetComponent<GUITexture>().enabled = true;
        }

        Time.timeScale = 1;                                     // Time scale back normal / no problem with PlayerSpeed!
        this.paused = false;                                        // Paused false for SetPause()   
    }

    public void SetPause()
    {                         // Called from Escape: toggles between Pause() and Unpause()
        if (!this.paused)
        {
            // Invoke runs on scaled time, which is still 1 here. A second Escape within 0.1 s
            // still sees paused as false and queues another Pause.
            Invoke("Pause", 0.1f);                  // Run Function Pause()
        }
        else
        {
            Unpause();                                          // Run Function UnPause()
        }
    }

}
