/*
 * Button that restores timeScale and audio, stores the current scene name under playerLevel for
 * LevelLoader to read back, then loads levelName, or only logs a warning when no name is set.
 */
using UnityEngine;

public class LoadLevel : Button1
{

    public string levelName;

    public override void ButtonClick()
    {
        AudioListener.pause = false;
        Time.timeScale = 1;

        if (levelName != null && !levelName.Equals(string.Empty))
        {
            // save current level name
            PlayerPrefs.SetString("playerLevel", Application.loadedLevelName);
            // load a new level
            Application.LoadLevel(levelName);
        }
        else
        {
            Debug.LogWarning("Level Scene not setup");
        }
    }
}
