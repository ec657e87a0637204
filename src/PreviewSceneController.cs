/*
 * Shows the level number read as an int from playerLevel. After waitForAds seconds it loads the
 * scene at that index in levels, and WaitAds can cancel or force that load.
 */
using UnityEngine;

public class PreviewSceneController : MonoBehaviour
{
    public string[] levels;
    public float waitForAds = 5;

    private Transform levelLabelT;
    private Transform loadingLabelT;

    private int currentLevel;


    private void Start()
    {
        this.InitGO();

        if (PlayerPrefs.HasKey("playerLevel"))
        {
            this.currentLevel = PlayerPrefs.GetInt("playerLevel");
        }

        if (this.levelLabelT)
        {
            // Labels count from one, so index 0 shows LEVEL 1.
            this.levelLabelT.gameObject.GetComponent<GUIText>().text = "LEVEL " + (this.currentLevel + 1);
        }

        // At or past the last entry, the stored index is set to the second-to-last and Coming Soon
        // is shown; with four levels, index 3 stores 2. This load still uses currentLevel, which
        // must be below levels.Length.
        if (this.currentLevel >= this.levels.Length - 1)
        {
            PlayerPrefs.SetInt("playerLevel", this.levels.Length - 2);
            if (this.loadingLabelT)
            {
                this.loadingLabelT.gameObject.GetComponent<GUIText>().text = "Coming Soon ...";
            }
        }

        Invoke("LoadGame", this.waitForAds);
    }

    private void InitGO()
    {
        try
        {
            this.levelLabelT = GameObject.Find("LevelLabel").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject LevelLabel not found. This is NO GOOD !");
        }

        try
        {
            this.loadingLabelT = GameObject.Find("LoadingLabel").transform;
        }
        catch
        {
            Debug.LogWarning("GameObject LoadingLabel not found. This is NO GOOD !");
        }
    }

    private void LoadGame()
    {
        Application.LoadLevel(this.levels[this.currentLevel]);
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
