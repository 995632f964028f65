/*
 * Holds a polygon given as an array of points, tests points against it and rotates it about a
 * pivot.
 */
using UnityEngine;

public class StaticArea2d
{
    public int  id;
    public int  level;
    public string name;

    public Wings wing;

    public WingSide wingSide;

    private float _angle;
    private Vector2[] _points;

    /// <summary>
    /// Keeps the caller's array itself rather than a copy, so Rotate later changes that same array.
    /// </summary>
    public StaticArea2d(Vector2[] Points)
    {
        _angle = 0;
        _points = Points;
    }

    public float Angle
    {
        get { return _angle; }
    }

    public Vector2[] Points { get { return _points; } }

    public Vector2 GetPoint(int index)
    {
        return _points[index];
    }

    public bool InArea(Vector2 v) {
        return Geom.PointInPolygon(v, _points);
    }

    /// <summary>
    /// Rotates the current points, so successive rotations add up, while _angle keeps only the last
    /// value passed. Calling Rotate(30, p) twice turns the shape by 60, but Angle reads 30.
    /// </summary>
    public void Rotate(float angle, Vector2 pivot)
    {
        _angle = angle;
        for (int i = 0; i < _points.Length; i++)
        {
            _points[i] = Geom.RotatePoint(_points[i], pivot, angle);
        }
    }
}
