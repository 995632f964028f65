/*
 * Holds global game state in static fields; Initialize loads settings before isInitialized turns
 * true, and Reset only returns the weather to clear.
 */
using UnityEngine;

public static class Game
{
    public static bool isInitialized;
    public static bool isTesting;
    public static GameMode mode;
    public static DataMatch match;
    public static int gameCount;
    public static Weather havaDurum;

    public static bool isPC
    {
        get { return !Application.isMobilePlatform; }
    }

    public static void Initialize()
    {
        Settings.Load();
        isInitialized = true;
    }

    public static void Reset()
    {
        havaDurum = Weather.clear;
    }
}
