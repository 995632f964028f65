using UnityEngine;

public class TacticalPoint
{
    public int id;

    /// <summary>
    /// The place on the pitch, from the pitch's top left corner.
    /// </summary>
    public Vector2 position;

    public TacticsEditorHandler handler;

    public TacticalPoint(int Id, Vector2 Position)
    {
        id = Id;
        position = Position;
    }
}
