/*
 * Builds a main-menu scene whose MainMenuController is wired to a menu panel, an options panel,
 * four target scene names, a store bundle identifier and a group link, and checks what each button
 * handler does. The constructor registers the menu builder plus empty builders for the targets,
 * then loads the menu and steps one frame. Opened pages are seen only through "OpenURL" lines in
 * the captured console log.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Main menu: its buttons load their scenes, show the options and open the store and group
/// pages.
/// </summary>
public class MenuTests : SceneTest
{
    /// <summary>
    /// Set inside the menu builder, so every reload of the menu replaces it with that scene's
    /// controller.
    /// </summary>
    private MainMenuController menu;

    public MenuTests()
    {
        Host.Register("menu", () =>
        {
            this.menu = new GameObject("MAIN", typeof(MainMenuController)) { tag = "MAIN" }.GetComponent<MainMenuController>();
            this.menu.menuGUI = new GameObject("MenuGUI");
            this.menu.optionsGUI = new GameObject("OptionsGUI");
            this.menu.playLevel = "levels";
            this.menu.freeRideLevel = "freeride";
            this.menu.garageLevel = "garage";
            this.menu.exitLevel = "exit";
            this.menu.bundleIdentifier = "com.example.racing";
            this.menu.socialGroupLink = "https://example.com/group";
        });
        // Empty builders let each button's load succeed with nothing in the target scene.
        foreach (string scene in new string[] { "levels", "freeride", "garage", "exit" })
        {
            Host.Register(scene, () => { });
        }
        Host.Load("menu");
        Host.Step(0.1f);
    }

    [Fact]
    public void ButtonsLoadTheirScenesShowOptionsAndOpenPages()
    {
        // The two panels are toggled as opposites: options on hides the menu, options off restores
        // it.
        this.menu.OnBtnOptions(true);
        Assert.False(this.menu.menuGUI.activeSelf);
        Assert.True(this.menu.optionsGUI.activeSelf);
        this.menu.OnBtnOptions(false);
        Assert.True(this.menu.menuGUI.activeSelf);
        Assert.False(this.menu.optionsGUI.activeSelf);

        this.menu.OnBtnRate();
        this.menu.OnBtnJoin();
        // The store link is the store's details address with the bundle identifier appended as its
        // id.
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.racing", this.log.ToString());
        Assert.Contains("OpenURL https://example.com/group", this.log.ToString());

        var buttons = new (string scene, System.Action<MainMenuController> press)[]
        {
            ("levels", menu => menu.OnBtnPlay()),
            ("freeride", menu => menu.OnBtnFreeRide()),
            ("garage", menu => menu.OnBtnGarage()),
            ("exit", menu => menu.OnBtnExit())
        };
        foreach (var button in buttons)
        {
            // The previous press left its target scene loaded, so the menu is reloaded and
            // this.menu points at the fresh controller before the next press.
            Host.Load("menu");
            button.press(this.menu);
            Host.Step(0.1f);
            Assert.Equal(button.scene, Application.loadedLevelName);
        }
    }

    [Fact]
    public void EmptyStoreAndGroupLinksOnlyLog()
    {
        // With both links empty, each button logs its own message instead of opening a page.
        this.menu.bundleIdentifier = string.Empty;
        this.menu.socialGroupLink = string.Empty;
        this.menu.OnBtnRate();
        this.menu.OnBtnJoin();

        Assert.DoesNotContain("OpenURL", this.log.ToString());
        Assert.Contains("Google Play Game Link not defined", this.log.ToString());
        Assert.Contains("Social Group Link not defined", this.log.ToString());
    }
}
