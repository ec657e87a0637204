/// <summary>
/// The screen side that GUIAspectRatioScale sizes a texture by.
/// </summary>
public enum SizeBy
{
    Width,
    Height
}
