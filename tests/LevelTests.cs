/*
 * Drives the level-select scene, the preview scene and the level loader through simulated frames,
 * and checks labels, button state, stored prefs and which scene ends up in
 * Application.loadedLevelName. The level select is rebuilt by BuildLevelSelect on every
 * LoadLevelSelect call, so a completion flag set between two loads is read by the fresh buttons.
 * The preview tests instead pick the level through the int stored under playerLevel before the
 * controller's first frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Level select, preview and loading.
/// </summary>
public class LevelTests : SceneTest
{
    /// <summary>
    /// Reassigned by the builder on every load, so after a reload it points at the new scene's
    /// controller, not the first one.
    /// </summary>
    private SelectLevelController select;

    private void BuildLevelSelect()
    {
        this.select = new GameObject("MAIN", typeof(SelectLevelController)) { tag = "MAIN" }.GetComponent<SelectLevelController>();
        this.select.loadingLbl = new GameObject("LoadingLabel", typeof(RectTransform), typeof(Text));
        // Starts hidden; the first test checks it turns on only once the pressed button has slid
        // to the origin.
        this.select.loadingLbl.SetActive(false);
        this.select.selectLevelLbl = new GameObject("SelectLevelLabel", typeof(RectTransform), typeof(Text));
        for (int i = 1; i <= 2; i++)
        {
            GameObject button = new GameObject("Level" + i, typeof(RectTransform), typeof(Button)) { tag = "LevelButton" };
            // Level1 sits at x = 100 and Level2 at x = 200; after a press the test finds Level2
            // near 100 after 1 s and at the origin after 2.1 s.
            button.transform.localPosition = new Vector3(i * 100f, 0f, 0f);
            new GameObject("Lock", typeof(RectTransform)).transform.SetParent(button.transform);
            Level level = button.AddComponent<Level>();
            level.levelName = "Level" + i;
            // Only Level2 is locked, and its opening level is Level1, so the Level1Complete flag
            // is what unlocks it.
            level.isLocked = i == 2;
            level.openingLevelName = "Level1";
        }
    }

    private void LoadLevelSelect()
    {
        // Registering before loading makes the load run this builder, so a second call yields a
        // new scene and a new select controller.
        Host.Register("levels", this.BuildLevelSelect);
        Host.Load("levels");
        Host.Step(0.1f);
    }

    private void BuildPreview(int playerLevel)
    {
        // With 1 the preview shows "LEVEL 2" and loads Level2; with 2, the last index, it shows
        // "LEVEL 3", stores 1 back and still loads Level3.
        PlayerPrefs.SetInt("playerLevel", playerLevel);
        new GameObject("LevelLabel", typeof(GUIText));
        new GameObject("LoadingLabel", typeof(GUIText));
        PreviewSceneController preview = new GameObject("PreviewSceneController", typeof(PreviewSceneController)).GetComponent<PreviewSceneController>();
        preview.levels = new string[] { "Level1", "Level2", "Level3" };
        foreach (string level in preview.levels)
        {
            // Empty builders, so a load of any listed level succeeds without building anything.
            Host.Register(level, () => { });
        }
        Host.Step(0.1f);
    }

    private static string Label(string name)
    {
        return GameObject.Find(name).GetComponent<GUIText>().text;
    }

    [Fact]
    public void LevelOpensWithItsCompleteFlagAndLoadsAfterSlidingToTheOrigin()
    {
        this.LoadLevelSelect();
        GameObject level2 = GameObject.Find("Level2");
        Assert.NotNull(GameObject.Find("Lock"));
        Assert.False(level2.GetComponent<Button>().interactable);

        // Set before the reload, so the new Level2 button reads it in its first frame.
        PlayerPrefs.SetInt("Level1Complete", 1);
        this.LoadLevelSelect();
        level2 = GameObject.Find("Level2");
        Assert.Null(GameObject.Find("Lock"));
        Assert.True(level2.GetComponent<Button>().interactable);

        // Pressing one level removes the other buttons from the scene.
        level2.GetComponent<Level>().OnBtnLevel();
        Assert.Null(GameObject.Find("Level1"));
        Host.Run(1f);
        Assert.InRange(level2.transform.localPosition.x, 99f, 101f);
        Assert.False(this.select.loadingLbl.activeSelf);
        Host.Run(1.1f);
        Assert.Equal(Vector3.zero, level2.transform.localPosition);
        Assert.True(this.select.loadingLbl.activeSelf);
        Assert.False(this.select.selectLevelLbl.activeSelf);

        // Registered only here; the load it allows comes 4.8 to 5.1 s after the loading label
        // appears.
        Host.Register("Level2", () => { });
        Host.Run(4.8f);
        Assert.Equal("levels", Application.loadedLevelName);
        Host.Run(0.3f);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void WaitAdsHoldsTheLevelLoadOrLoadsAtOnce()
    {
        this.LoadLevelSelect();
        Host.Register("Level1", () => { });
        GameObject.Find("Level1").GetComponent<Level>().OnBtnLevel();
        Host.Run(2.1f);
        // Called after the 2.1 s slide, this holds the load past the 5.1 s it takes without it.
        this.select.WaitAds(true);
        Host.Run(5.5f);
        Assert.Equal("levels", Application.loadedLevelName);

        this.select.WaitAds(false);
        // Releasing the wait loads the level within a single 0.1 s step.
        Host.Step(0.1f);
        Assert.Equal("Level1", Application.loadedLevelName);
    }

    [Fact]
    public void PreviewShowsTheLevelAndLoadsItAfterTheAdsWait()
    {
        this.BuildPreview(1);

        Assert.Equal("LEVEL 2", Label("LevelLabel"));
        Host.Run(4.8f);
        // No scene has been loaded yet, so the name is still empty before the preview's delay
        // ends.
        Assert.Equal(string.Empty, Application.loadedLevelName);
        Host.Run(0.3f);
        Assert.Equal("Level2", Application.loadedLevelName);
    }

    [Fact]
    public void PreviewAtTheLastLevelShowsComingSoonAndStoresTheLevelBefore()
    {
        this.BuildPreview(2);

        Assert.Equal("LEVEL 3", Label("LevelLabel"));
        Assert.Equal("Coming Soon ...", Label("LoadingLabel"));
        Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
        Host.Run(5.1f);
        Assert.Equal("Level3", Application.loadedLevelName);
    }

    [Fact]
    public void LoadLevelButtonStoresTheSceneAndTheLoaderReturnsToIt()
    {
        Host.Register("garage", () => TextButton<LoadLevel>("Race", "Race", 0.5f, 0.5f).levelName = "loading");
        Host.Register("loading", () => new GameObject("Loader").AddComponent<LevelLoader>().readLevelFromPrefs = true);
        Host.Load("garage");
        Host.Step(0.1f);
        // Time and sound are stopped first so the tap can show that the button turns both back on.
        Time.timeScale = 0f;
        AudioListener.pause = true;

        // This screen point lies inside the text of the button placed at viewport (0.5, 0.5).
        Tap(410f, 245f);
        Assert.Equal("loading", Application.loadedLevelName);
        // The button stores the scene it was pressed in as a string under the same key that
        // preview tests use for an int.
        Assert.Equal("garage", PlayerPrefs.GetString("playerLevel"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Host.Run(5.3f);
        Assert.Equal("garage", Application.loadedLevelName);
    }

    [Fact]
    public void LoaderLoadsItsLevelOrMenuWhenNoneIsStoredAndAnEmptyButtonOnlyWarns()
    {
        // Level1's own scene holds a loader that reads prefs; with nothing stored there, it goes
        // to menu.
        Host.Register("Level1", () => new GameObject("Loader").AddComponent<LevelLoader>().readLevelFromPrefs = true);
        Host.Register("menu", () => { });
        new GameObject("Loader").AddComponent<LevelLoader>().levelName = "Level1";
        // An empty target makes the tap only log a warning, leaving the scene unchanged.
        TextButton<LoadLevel>("Race", "Race", 0.5f, 0.5f).levelName = string.Empty;
        Host.Step(0.1f);
        Tap(410f, 245f);
        Assert.Contains("Warning: Level Scene not setup", this.log.ToString());

        Host.Run(5f);
        Assert.Equal("Level1", Application.loadedLevelName);
        Host.Run(5.3f);
        Assert.Equal("menu", Application.loadedLevelName);
    }
}
