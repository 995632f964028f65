/*
 * Holds a player's appearance, goal and assist counts for saving, and the linked Player is not
 * serialized.
 */
using UnityEngine;

[System.Serializable]
public class DataPlayerStats
{
    public int id;
    public int mac;
    public int gol;
    
    /// <summary>
    /// Assist
    /// </summary>
    public int asist;

    [System.NonSerialized]
    public Player player;
}
