using UnityEngine;

public class TacticalPoint
{
    public int id;

    // from the pitch's top left corner
    public Vector2 position;

    public TacticsEditorHandler handler;

    public TacticalPoint(int Id, Vector2 Position)
    {
        id = Id;
        position = Position;
    }
}
