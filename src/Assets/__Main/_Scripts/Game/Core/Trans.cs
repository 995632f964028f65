/*
 * Builds an opaque Color from 0 to 255 channel values; 255 becomes 1.
 */
using UnityEngine;

public static class Trans
{
    public static Color MakeColor(int r, int g, int b)
    {
        return new Color(r / 255f, g / 255f, b / 255f);
    }
}
