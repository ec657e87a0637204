/*
 * Handles the main menu buttons. Each scene button loads a scene name set in the inspector, and
 * options swaps the menu and options panels. More asks the AdsManager instance to show ads when
 * one exists, and rate and join open external pages built from bundleIdentifier and
 * socialGroupLink.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    public GameObject menuGUI;
    public GameObject optionsGUI;
    public string playLevel;
    public string freeRideLevel;
    public string garageLevel;
    public string exitLevel;
    public string bundleIdentifier;
    public string socialGroupLink;

    public void OnBtnPlay()
    {
        Application.LoadLevel(this.playLevel);
    }

    public void OnBtnMore()
    {
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.MoreGames);
        }
    }

    public void OnBtnRate()
    {
        // Equals is called on the field itself, so bundleIdentifier must not be null; an empty
        // string only logs a message.
        if (!this.bundleIdentifier.Equals(string.Empty))
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=" + this.bundleIdentifier);
        }
        else
        {
            Debug.Log("Google Play Game Link not defined");
        }
    }

    public void OnBtnGarage()
    {
        Application.LoadLevel(this.garageLevel);
    }

    public void OnBtnExit()
    {
        Application.LoadLevel(this.exitLevel);
    }

    public void OnBtnFreeRide()
    {
        Application.LoadLevel(this.freeRideLevel);
    }

    public void OnBtnOptions(bool active)
    {
        // Passing true shows options and hides the menu; false restores the menu.
        this.menuGUI.SetActive(!active);
        this.optionsGUI.SetActive(active);
    }

    public void OnBtnJoin()
    {
        if (!this.socialGroupLink.Equals(string.Empty))
        {
            Application.OpenURL(this.socialGroupLink);
        }
        else
        {
            Debug.Log("Social Group Link not defined");
        }
    }
}
