using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The game's state is static (LeagueManager, User, Game): the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test has a data folder of its own and starts the menu scene through the example's code.
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// A new folder per test keeps one test's saves out of the next.
    /// </summary>
    protected readonly string folder = Path.Combine(Path.GetTempPath(), "leafsoccer-" + Guid.NewGuid().ToString("N"));
    protected string screen;

    protected GameTest()
    {
        // Set before Session.Start: saves are read back from folder.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
        // Static state outlives each test, so reset it first.
        Game.isInitialized = false;
        Game.mode = GameMode.none;
        Settings.control = ControlType.user;
        screen = Session.Start();
    }

    public void Dispose()
    {
        Directory.Delete(folder, true);
    }

    protected string Run(params string[] commands)
    {
        foreach (string c in commands)
        {
            screen = Session.Run(c);
            Assert.DoesNotContain("no control", screen);
        }
        return screen;
    }

    protected void NewLeague(string league, string team)
    {
        Run("click btn_yeni_lig", "click " + league, "click " + team, "click start");
    }

    protected void PlayWeek()
    {
        Run("click next week", "click go match", "show", "click next");
    }

    protected string File(string name)
    {
        return System.IO.File.ReadAllText(Path.Combine(folder, name));
    }

    // The texts of the visible cells called name, in screen order.
    protected string[] Cells(string name)
    {
        // Takes the text between the first and last quote; the space and quote after name keep
        // "ad1" lines out of "ad".
        return screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith(name + " \""))
            .Select(l => l.Substring(name.Length + 2, l.LastIndexOf('"') - name.Length - 2)).ToArray();
    }
}
