/*
 * Links a zone id and level to a GUI control. Visibility and colour are passed through to that
 * control, and a point is tested against the control's rectangle.
 */
using UnityEngine;
using Bitverse.Unity.Gui;

public class LevelZone
{
    public int id;

    public int level;

    public BitControl control;

    public LevelZone(int Id, int Level, BitControl Control)
    {
        id = Id;
        level = Level;
        control = Control;
    }

    public bool Visible
    {
        get { return control.Visible; }
        set { control.Visible = value; }
    }

    public Color Color
    {
        get { return control.Color; }
        set { control.SetColor(value); }
    }

    /// <summary>
    /// Uses strict comparisons, so a point exactly on the rectangle's edge counts as outside: x
    /// equal to xMin returns false.
    /// </summary>
    public bool InZone(float x, float y)
    {
        Rect position = control.Position;
        return x > position.xMin && y > position.yMin && x < position.xMax && y < position.yMax;
    }

    public bool InZone(Vector2 v)
    {
        return InZone(v.x, v.y);
    }
}
