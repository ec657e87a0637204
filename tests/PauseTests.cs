/*
 * Builds a Paused object whose child is a Continue button, plus the two pedal GUITextures, and
 * runs two pause and resume rounds. In each round, Escape pauses after a short delay; the first
 * round resumes with Escape and the second with a tap on Continue.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Pause: Escape opens the pause menu 0.1 s later and stops time and sound; Escape or Continue
/// closes it.
/// </summary>
public class PauseTests : SceneTest
{
    [Fact]
    public void EscapePausesAndEscapeOrContinueResumes()
    {
        GameObject paused = new GameObject("Paused", typeof(Paused));
        GameObject continueButton = TextButton<Continue>("Continue", "Continue", 0.5f, 0.5f).gameObject;
        continueButton.transform.SetParent(paused.transform);
        GUITexture accelerator = new GameObject("CarAccelerator", typeof(GUITexture)).GetComponent<GUITexture>();
        GUITexture brake = new GameObject("CarBrakePedal", typeof(GUITexture)).GetComponent<GUITexture>();
        Host.Step(0.1f);
        // The Continue button is hidden by the first frame.
        Assert.False(continueButton.activeSelf);

        // Paused means the button is shown, both pedals are disabled, time scale is 0 and audio is
        // paused; resumed means the reverse.
        void AssertPaused(bool isPaused)
        {
            Assert.Equal(isPaused, continueButton.activeSelf);
            Assert.Equal(!isPaused, accelerator.enabled);
            Assert.Equal(!isPaused, brake.enabled);
            Assert.Equal(isPaused ? 0f : 1f, Time.timeScale);
            Assert.Equal(isPaused, AudioListener.pause);
        }

        for (int round = 0; round < 2; round++)
        {
            Host.SetKeyDown(KeyCode.Escape);
            Host.Step(0.05f);
            // 0.05 s after Escape, time is still running; the pause lands within the following 0.1
            // s.
            Assert.Equal(1f, Time.timeScale);
            Host.Run(0.1f);
            AssertPaused(true);

            if (round == 0)
            {
                Host.SetKeyDown(KeyCode.Escape);
                Host.Step(0.1f);
            }
            else
            {
                // Touches the Continue button at the viewport centre.
                Tap(410f, 245f);
            }
            AssertPaused(false);
        }
    }
}
