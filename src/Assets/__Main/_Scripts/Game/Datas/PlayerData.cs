/*
 * Holds a player's personal details and match stats; the colour tables are indexed by enum value,
 * so their order must follow SkinColor and HairColor.
 */
using UnityEngine;

public class PlayerData
{
    public PlayerPersonal per;
    public PlayerStats stats;
}

public class PlayerPersonal
{
    static readonly Color[] _skinColors =
    {
        Trans.MakeColor(255, 220, 190),
        Trans.MakeColor(225, 175, 130),
        Trans.MakeColor(165, 110, 70),
        Trans.MakeColor(95, 60, 40)
    };

    static readonly Color[] _hairColors =
    {
        Trans.MakeColor(20, 20, 20),
        Trans.MakeColor(100, 60, 30),
        Trans.MakeColor(230, 200, 120),
        Trans.MakeColor(180, 70, 30)
    };

    public int id;
    public string name;
    public int number;
    public MainPos mainPos;
    public TacticPos[] playPos;
    public int quality;
    public int head;
    public SkinColor skin;
    public HairColor hair;

    public Color GetSkinColor()
    {
        return _skinColors[(int)skin];
    }

    public Color GetHairColor()
    {
        return _hairColors[(int)hair];
    }
}

public class PlayerStats
{
    /// <summary>
    /// Starts at zero; User copies these in and out through DataPlayerStats.
    /// </summary>
    public int matchCount;
    public int goal;
    public int assist;
}
