/*
 * Picks one of four shoe colours at random; the exclusive upper bound makes every index 0 to 3
 * reachable.
 */
using UnityEngine;

public static class PlayerMats
{
    static readonly Color[] _shoeColors =
    {
        Color.black,
        Color.white,
        Trans.MakeColor(210, 40, 40),
        Trans.MakeColor(0, 95, 150)
    };

    public static Color RandomShoeColor()
    {
        return _shoeColors[Random.Range(0, _shoeColors.Length)];
    }
}
