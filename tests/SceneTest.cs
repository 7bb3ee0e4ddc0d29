/*
 * Gives each test a new GameScene with no saved PlayerPrefs file and console output captured in
 * printed; parallel runs are off because Console is process-wide.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's scene from a cleared scene and no PlayerPrefs file.</summary>
public abstract class SceneTest
{
    protected readonly StringWriter printed = new StringWriter();
    protected readonly GameScene scene;

    protected SceneTest()
    {
        File.Delete("PlayerPrefs.txt");
        Console.SetOut(printed);
        scene = new GameScene();
    }

    protected PlayerData Data => scene.Data;
    protected string Journal => GameController.Instance.lootJournal.journalText.text;
    /// <summary>
    /// Counts occurrences by splitting: "x a y a" split on "a" gives three pieces, so 2.
    /// </summary>
    protected static int Count(string text, string part) => text.Split(part).Length - 1;

    /// <summary>
    /// Leaves the base from the start, asserting the button changes.
    /// </summary>
    protected void GoOut()
    {
        Assert.Contains("buttons: ExitBase", scene.Do("go BaseDoor"));
        Assert.Contains("buttons: EnterBase", scene.Do("press ExitBase"));
    }
}
