using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine, with the game's log captured.
/// </summary>
public abstract class SceneTest
{
    protected readonly StringWriter log = new StringWriter();

    protected SceneTest()
    {
        Host.Reset();
        Console.SetOut(this.log);
    }

    /// <summary>
    /// A GUIText button of that type at a viewport position, with a 20 pixel font.
    /// </summary>
    protected static T TextButton<T>(string name, string text, float x, float y) where T : Button1
    {
        GameObject button = new GameObject(name, typeof(GUIText), typeof(T));
        button.transform.position = new Vector3(x, y, 0f);
        button.GetComponent<GUIText>().text = text;
        button.GetComponent<GUIText>().fontSize = 20;
        return button.GetComponent<T>();
    }

    /// <summary>
    /// A touch that begins at that screen point, and its frame.
    /// </summary>
    protected static void Tap(float x, float y)
    {
        Host.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(x, y) });
        Host.Step(0.1f);
    }
}
