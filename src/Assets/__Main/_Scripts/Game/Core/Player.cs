/*
 * Wraps one squad member: Load copies a DataPlayer record into PlayerData, the photo loads lazily
 * from resources by id, and the tactics handler ties the player to a pitch point.
 */
using UnityEngine;

public class Player
{
    public PlayerData data;
    public TacticsEditorHandler tacticsHandler;

    private Texture _photo;

    public Texture photo
    {
        get
        {
            // Cached once found; a load that returns null is tried again on the next access.
            if (_photo != null) return _photo;
            _photo = DataFile.LoadResTexture("photos/player_" + data.per.id);
            return _photo;
        }
    }

    public void Load(DataPlayer player)
    {
        data = new PlayerData();
        data.per = new PlayerPersonal();
        data.per.id = player.id;
        data.per.name = player.ad;
        data.per.number = player.num;
        data.per.mainPos = player.mevki;
        data.per.playPos = new TacticPos[] { player.pozisyon };
        // Integer average, so 7 and 8 give 7.
        data.per.quality = (player.teknik + player.hiz) / 2;
        data.per.head = player.kafa;
        data.per.skin = player.ten;
        data.per.hair = player.sac;
        data.stats = new PlayerStats();
    }

    // null for a substitute
    public TacticalPoint GetTacticalPoint()
    {
        return tacticsHandler == null ? null : tacticsHandler.point;
    }
}
