using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine's part for one race, drives the player through it by trigger enters
/// as physics would, and prints what the game's own objects show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Register(RaceScene.Name, RaceScene.Build);
        Host.Load(RaceScene.Name);
        // Host.Load builds the scene before it returns, so these lookups succeed before any Awake
        // or Start has run.
        GUIText countdown = GameObject.Find("Countdown").GetComponent<GUIText>();
        GUIText timer = GameObject.Find("Timer").GetComponent<GUIText>();
        Text money = GameObject.Find("Money").GetComponent<Text>();
        Transform messagesGUI = GameObject.Find("MessagesGUI").transform;

        string shown = null;
        // The loop ends only once something sets Countdown's enabled to false, and each change of
        // its text prints once.
        while (countdown.enabled)
        {
            Host.Step(0.1f);
            if (countdown.text != shown)
            {
                shown = countdown.text;
                Console.WriteLine("countdown: " + shown);
            }
        }
        Console.WriteLine("timer: " + timer.text);

        RaceScene.Cross("StartLine", "CarCollider");
        foreach (string checkpoint in new string[] { "Checkpoint1", "Checkpoint2" })
        {
            Host.Run(3f);
            RaceScene.Cross(checkpoint, "CarCollider");
            foreach (Transform message in messagesGUI)
            {
                Console.WriteLine(checkpoint + ": " + message.GetComponent<Text>().text + ", " + money.text + ", " + timer.text);
            }
        }

        Host.Run(3f);
        RaceScene.Cross("FinishLine", "CarCollider");
        Host.Run(1.5f);
        Console.WriteLine("finish: " + GameObject.Find("Messages").GetComponent<Text>().text + ", " + money.text + ", " + timer.text);
        Console.WriteLine(RaceScene.Name + "Complete = " + PlayerPrefs.GetInt(RaceScene.Name + "Complete"));
    }
}
