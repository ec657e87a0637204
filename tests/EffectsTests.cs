/*
 * Tests for short-lived UI and scene effects. Each test creates a bare object with the needed
 * components, advances scaled time through Host.Run or Host.Step, and samples transform, colour or
 * emitter state at set moments. Lifetimes are bracketed by asserting the object is still alive
 * just before the deadline and gone just after it, using Object's bool conversion, which turns
 * false once the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Effects: messages that rise or grow and fade, spinners, smoke bursts.
/// </summary>
public class EffectsTests : SceneTest
{
    [Fact]
    public void MessagesRiseOrGrowAndFadeThenGo()
    {
        GameObject floating = new GameObject("Floating", typeof(RectTransform), typeof(Text), typeof(FloatingMessages));
        floating.GetComponent<Text>().color = new Color(1f, 1f, 0f);
        ExpandingMessages expanding = new GameObject("Expanding", typeof(RectTransform), typeof(Text)).AddComponent<ExpandingMessages>();
        expanding.color = new Color(0f, 1f, 0f);
        Host.Run(0.5f);

        Assert.Equal(50f, floating.transform.localPosition.y, 3);
        Color floatingColor = floating.GetComponent<Text>().color;
        Assert.Equal((1f, 1f, 0f, 0.5f), (floatingColor.r, floatingColor.g, floatingColor.b, (float)System.Math.Round(floatingColor.a, 3)));
        Assert.Equal(51f, expanding.transform.localScale.x, 3);
        Color expandingColor = expanding.GetComponent<Text>().color;
        Assert.Equal((0f, 1f, 0f, 0.75f), (expandingColor.r, expandingColor.g, expandingColor.b, (float)System.Math.Round(expandingColor.a, 3)));
        Host.Run(1.4f);
        Assert.True(floating && expanding);
        Host.Run(0.2f);
        Assert.False(floating || expanding);
    }

    [Fact]
    public void SpinnerTurnsAboutZWithinTwoSecondsAtItsSpeedWithin20Percent()
    {
        Transform spinner = new GameObject("Wheel", typeof(Spinner)).transform;
        Host.Run(2.1f);
        float before = spinner.eulerAngles.z;
        Host.Run(0.5f);

        Assert.InRange(spinner.eulerAngles.z - before, 0.5f * 40f - 0.01f, 0.5f * 60f + 0.01f);
        Assert.Equal(0f, spinner.eulerAngles.x);
        Assert.Equal(0f, spinner.eulerAngles.y);
    }

    [Fact]
    public void SmokeBurstsAfterTwoToFourSecondsForOneToTwo()
    {
        Smoke smoke = new GameObject("Smoke", typeof(ParticleEmitter), typeof(Smoke)).GetComponent<Smoke>();
        smoke.smoke = new ParticleEmitter[] { smoke.GetComponent<ParticleEmitter>() };
        float on = 0f;
        for (int frame = 0; frame < 100 && !smoke.smoke[0].emit; frame++)
        {
            Host.Step(0.05f);
            on = Time.timeSinceLevelLoad;
        }
        for (int frame = 0; frame < 100 && smoke.smoke[0].emit; frame++)
        {
            Host.Step(0.05f);
        }

        Assert.InRange(on, 2f, 4.1f);
        Assert.InRange(Time.timeSinceLevelLoad - on, 1f, 2.1f);
    }
}
