/*
 * Loads a scene five seconds after start: either the fixed levelName, or the name stored under
 * playerLevel, with menu as the fallback when that key is absent.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public bool readLevelFromPrefs;
    public string levelName;

    void Start()
    {
        Invoke("LoadLevel", 5.0f);
    }

    private void LoadLevel()
    {
        if (!this.readLevelFromPrefs)
        {
            Application.LoadLevel(this.levelName);
        }
        else
        {
            this.levelName = "menu";
            if (PlayerPrefs.HasKey("playerLevel"))
            {
                this.levelName = PlayerPrefs.GetString("playerLevel");
            }
            Application.LoadLevel(this.levelName);
        }
    }

    /// <summary>
    /// Passing true cancels the pending load; passing false loads at once.
    /// </summary>
    public void WaitAds(bool wait)
    {
        if (wait)
        {
            CancelInvoke("LoadLevel");
        }
        else
        {
            this.LoadLevel();
        }
    }
}
