/*
 * Sets up one level button. A button marked locked is unlocked only when the level named by
 * openingLevelName has its Complete flag set to 1, which GameController writes on a win. The child
 * named Lock and the button's interactable state both follow the result.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
    public string levelName;
    public bool isLocked;
    public string openingLevelName;

    void Start()
    {
        if (this.isLocked)
        {
            int complete = 0;
            if (PlayerPrefs.HasKey(this.openingLevelName + "Complete"))
            {
                complete = PlayerPrefs.GetInt(this.openingLevelName + "Complete");
            }
            if (complete == 1)
            {
                isLocked = false;
            }
            else
            {
                isLocked = true;
            }
        }

        foreach (Transform child in this.transform)
        {
            if (child.gameObject.name == "Lock")
            {
                child.gameObject.SetActive(this.isLocked);
            }

        }

        this.GetComponent<UnityEngine.UI.Button>().interactable = !this.isLocked;
    }

    public void OnBtnLevel()
    {
        GameObject.FindGameObjectWithTag("MAIN").SendMessage("OnBtnLevelPressed", gameObject);
    }
}
