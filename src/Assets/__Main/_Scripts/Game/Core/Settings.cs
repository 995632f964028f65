/*
 * Holds the game settings in one static instance and keeps the control mode and camera view as
 * static fields. Load reads the saved "settings" file. If that read fails, it builds defaults and
 * writes them straight back.
 */
using System;
using UnityEngine;

[Serializable]
public class Settings
{
    public static Settings current;
    public static ControlType control;
    public static CameraView cameraView;
    public int gameTime;
    public EngineMode engine;
    public GameLevel gameLevel;
    public GraphicLevel graphicLevel;

    public static bool isUserControl
    {
        get
        {
            return control == ControlType.user;
        }
    }

    public static bool isAutomaticControl
    {
        get
        {
            return control == ControlType.automatic;
        }
    }

    public static void Save()
    {
        DataFile.SaveClass<Settings>("settings", current);
    }

    public static void Load()
    {
        try
        {
            current = DataFile.LoadClass<Settings>("settings");
        }
        catch
        {
            current = new Settings();
            current.gameTime = 3;
            current.engine = EngineMode.d3;
            current.gameLevel = GameLevel.easy;
            current.graphicLevel = GraphicLevel.low;
            // Saves at once so the next Load finds a file.
            Save();
        }
    }
}
