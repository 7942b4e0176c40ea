// Shared setup: every test runs on a fresh save folder and a fresh engine, one test at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class TestGame
{
    // A new empty save folder, no preferences, no objects, a user state as the game starts with.
    public static void Fresh()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Path.GetRandomFileName());
        PlayerPrefs.DeleteAll();
        mainScript.userState = new TcUserState();
        DiamondsHandler.diamonds = 0;
    }
}
