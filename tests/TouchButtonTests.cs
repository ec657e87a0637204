/*
 * Builds a CarList with three inactive cars, where Car1 is locked, a Padlock object, and three
 * SelectCar GUIText buttons: Next keeps the default action, and the others are set to Prev and
 * Select. Taps check the pressed look, wrapping, the padlock and Select visibility, and saving the
 * chosen car. A store-link button is checked for opening its link and for warning when the link is
 * empty.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Car picker with touch buttons and store link button: GUIText buttons clicked by a touch
/// that begins inside them.
/// </summary>
public class TouchButtonTests : SceneTest
{
    [Fact]
    public void CarPickerButtonsWrapShowThePadlockAndSelectAnOpenCar()
    {
        Host.Register("menu", () => { });
        GameObject carList = new GameObject("CarList", typeof(CarList));
        for (int i = 0; i < 3; i++)
        {
            GameObject car = new GameObject("Car" + i, typeof(CarLocked));
            car.transform.SetParent(carList.transform);
            car.GetComponent<CarLocked>().carLocked = i == 1;
            car.SetActive(false);
        }
        GameObject padlock = new GameObject("Padlock");
        GUIText next = TextButton<SelectCar>("Next", "Next", 0.8f, 0.1f).guiText;
        TextButton<SelectCar>("Prev", "Prev", 0.1f, 0.1f).action = SelectCar.Action.Prev;
        SelectCar select = TextButton<SelectCar>("Select", "Select", 0.45f, 0.1f);
        select.action = SelectCar.Action.Select;
        // After the first frame, Car0 is shown and the padlock is hidden.
        Host.Step(0.1f);
        Assert.True(GameObject.Find("Car0"));
        Assert.False(padlock.activeSelf);

        Tap(650f, 55f);
        // A pressed Next shrinks from font 20 to 19 and turns red; 0.5 s later, it is back to 20
        // and white.
        Assert.Equal(19, next.fontSize);
        Assert.Equal(new Color(255f, 0f, 0f), next.color);
        // Two Next taps 0.1 s apart move only one car, to Car1.
        Tap(650f, 55f);
        Assert.True(GameObject.Find("Car1"));
        // A locked car shows the padlock and hides the Select button.
        Assert.True(padlock.activeSelf);
        Assert.False(select.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.Equal(20, next.fontSize);
        Assert.Equal(new Color(1f, 1f, 1f), next.color);

        Tap(90f, 55f);
        Host.Run(0.6f);
        // Two Prev taps 0.6 s apart both count: Car1 goes to Car0, then wraps to Car2.
        Tap(90f, 55f);
        Assert.True(GameObject.Find("Car2"));
        Assert.Null(GameObject.Find("Car0"));
        Assert.False(padlock.activeSelf);
        Tap(370f, 55f);
        // Selecting the open Car2 stores its index, 2, and loads the menu.
        Assert.Equal(2, PlayerPrefs.GetInt("playerCar"));
        Assert.Equal("menu", Application.loadedLevelName);
    }

    [Fact]
    public void StoreLinkButtonOpensItsLinkAndAnEmptyOneOnlyWarns()
    {
        GoGooglePlay button = TextButton<GoGooglePlay>("GooglePlay", "More", 0.5f, 0.5f);
        button.googlePlayLink = "https://play.google.com/store/apps/developer?id=Example";
        Host.Step(0.1f);
        Tap(410f, 245f);
        Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example", this.log.ToString());

        button.googlePlayLink = string.Empty;
        // Waits 0.6 s, the gap that lets a second tap count in the car test.
        Host.Run(0.6f);
        Tap(410f, 245f);
        Assert.Contains("Warning: Google Play Link is not define", this.log.ToString());
    }
}
