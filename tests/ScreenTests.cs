/*
 * Checks screen fitting. GUIAspectRatioScale sizes a 200 by 100 GUITexture to 10 percent of the
 * screen by width or by height. GUITextResize scales a font with the screen height. ButtonHide
 * keeps a text hidden for about a second.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Screen fitting: textures sized to the screen with their aspect kept, text scaled to the
/// screen height, a text hidden for a while.
/// </summary>
public class ScreenTests : SceneTest
{
    /// <summary>
    /// Each call makes a new Logo with its own 200 by 100 texture, so several can be scaled in one
    /// frame.
    /// </summary>
    private static Transform Scaled(SizeBy sizeBy, string textureName)
    {
        GUIAspectRatioScale scale = new GameObject("Logo", typeof(GUITexture)).AddComponent<GUIAspectRatioScale>();
        scale.sizeBy = sizeBy;
        scale.sizePercent = 10f;
        scale.guiTexture.texture = new Texture2D(200, 100) { name = textureName };
        return scale.transform;
    }

    [Fact]
    public void TextureIsSizedByWidthOrHeightKeepingItsAspect()
    {
        Transform byWidth = Scaled(SizeBy.Width, "logo");
        Transform byHeight = Scaled(SizeBy.Height, "logo");
        Transform unnamed = Scaled(SizeBy.Width, string.Empty);
        Host.Step(0.1f);

        // The screen's width-to-height ratio, which the y scale is multiplied by.
        float ratio = 800f / 480f;
        // By width: x is 10 percent, and y is 0.1 times the texture's 100/200 aspect times the
        // screen ratio.
        Assert.Equal(new Vector3(0.1f, 0.05f * ratio, 1f), byWidth.localScale);
        // By height, both values are double those of the by-width case.
        Assert.Equal(new Vector3(0.2f, 0.1f * ratio, 1f), byHeight.localScale);
        // With an empty texture name, the scale is the same as for a square texture.
        Assert.Equal(new Vector3(0.1f, 0.1f * ratio, 1f), unnamed.localScale);
    }

    [Fact]
    public void FontFollowsTheScreenHeightAndHiddenTextShowsAfterHideTime()
    {
        Host.SetScreen(1600, 960);
        GameObject label = new GameObject("Title", typeof(GUIText), typeof(GUITextResize), typeof(ButtonHide));
        label.GetComponent<GUIText>().fontSize = 24;
        Host.Step(0.1f);

        // At a height of 960, a font of 24 becomes 48.
        Assert.Equal(48, label.GetComponent<GUIText>().fontSize);
        Assert.False(label.GetComponent<GUIText>().enabled);
        Host.Run(0.9f);
        // Still hidden 1.0 s after creation, and shown by 1.3 s.
        Assert.False(label.GetComponent<GUIText>().enabled);
        Host.Run(0.3f);
        Assert.True(label.GetComponent<GUIText>().enabled);
    }
}
