/*
 * Small math helpers for random integers, weighted index picks, point-in-polygon tests and
 * rotation about a pivot.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Geom
{
    // max is left out
    public static int Randomize(int min, int max)
    {
        return Random.Range(min, max);
    }

    // an index drawn in proportion to its weight
    public static int SelectRandomRange(List<int> ranges)
    {
        int total = 0;
        foreach (int r in ranges)
        {
            total += r;
        }

        // n is uniform in 0..total-1 and each weight is subtracted in turn, so for weights {2, 5,
        // 3} n = 4 passes index 0 (n becomes 2) and lands on index 1; an empty list returns -1.
        int n = Randomize(0, total);
        for (int i = 0; i < ranges.Count; i++)
        {
            if (n < ranges[i])
            {
                return i;
            }
            n -= ranges[i];
        }
        return ranges.Count - 1;
    }

    public static bool PointInPolygon(Vector2 p, Vector2[] polygon)
    {
        bool inside = false;
        for (int i = 0, j = polygon.Length - 1; i < polygon.Length; j = i++)
        {
            Vector2 a = polygon[i];
            Vector2 b = polygon[j];
            // Even-odd ray cast that flips inside for each edge crossed to the right of p; the y
            // test skips horizontal edges, so the division never has a zero denominator.
            if ((a.y > p.y) != (b.y > p.y) && p.x < (b.x - a.x) * (p.y - a.y) / (b.y - a.y) + a.x)
            {
                inside = !inside;
            }
        }
        return inside;
    }

    public static Vector2 RotatePoint(Vector2 point, Vector2 pivot, float angle)
    {
        // The angle is in degrees: (1, 0) turned 90 about (0, 0) gives about (0, 1).
        double rad = angle * System.Math.PI / 180.0;
        float cos = (float)System.Math.Cos(rad);
        float sin = (float)System.Math.Sin(rad);
        float dx = point.x - pivot.x;
        float dy = point.y - pivot.y;
        return new Vector2(pivot.x + dx * cos - dy * sin, pivot.y + dx * sin + dy * cos);
    }
}
