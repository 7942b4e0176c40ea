// Shared setup: every test runs on a fresh save folder and a fresh engine, one test at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
    // A new empty save folder, no preferences, no objects, a user state as the game starts with, a 1080 x 1920 screen.
    public static void Fresh()
    {
        Restart();
        Screen.height = 1920;
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
        PlayerPrefs.DeleteAll();
    }

    // The program quits and starts again on the same save folder: no objects, the game's state as it starts.
    public static void Restart()
    {
        Engine.Reset();
        mainScript.userState = new TcUserState();
        DiamondsHandler.diamonds = 0;
    }

    public static mainScript Main => Object.FindObjectOfType<mainScript>();

    public static void Go(string command, float seconds = 0f)
    {
        Program.Execute(command, TextWriter.Null);
        Engine.Run(seconds);
    }

    // Loads play at that level with those diamonds, and lets the run start.
    public static void Play(int level, int diamonds = 0)
    {
        PlayerPrefs.SetInt("currentLevel", level);
        PlayerPrefs.SetInt("maxLevel", level);
        PlayerPrefs.SetInt("diamonds", diamonds);
        Engine.Start();
        Engine.Frame();
        Go("click mainScript.beginPlayStarting", 0.2f);
    }

    // Runs frames until done (at most 100 seconds of them).
    public static void Until(System.Func<bool> done)
    {
        for (int i = 0; i < 6000 && !done(); i++)
        {
            Engine.Frame();
        }
        Assert.True(done());
    }

    // Taps on the last frame before the character passes x (4.5: the edge of a full row, so the row keeps its width).
    public static void HopAtEdge(float x = 4.5f)
    {
        float direction = System.Math.Sign(Main.moveSpeed);
        Until(() => direction * Main.playerObject.transform.position.x + System.Math.Abs(Main.moveSpeed) / 30f >= x);
        Go("tap");
    }
}
