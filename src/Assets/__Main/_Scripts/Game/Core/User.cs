/*
 * Holds the user's team and squad; the tactics code reads the squad, and match stats are copied to
 * and from DataPlayerStats records.
 */
using System.Collections.Generic;

public static class User
{
    public static DataTeam team;
    public static List<Player> players;

    public static void SetupTeam(DataTeam Team)
    {
        team = Team;
        players = DataManager.CreatePlayers(team.id);
    }

    // the players on the pitch
    public static List<Player> GetAcePlayers()
    {
        // Keeps the order of players; a benched player has no point.
        return players.FindAll(delegate(Player p) { return p.GetTacticalPoint() != null; });
    }

    public static List<DataPlayerStats> GetPlayerStats()
    {
        List<DataPlayerStats> list = new List<DataPlayerStats>();
        foreach (Player p in players)
        {
            DataPlayerStats s = new DataPlayerStats();
            s.id = p.data.per.id;
            s.mac = p.data.stats.matchCount;
            s.gol = p.data.stats.goal;
            s.asist = p.data.stats.assist;
            list.Add(s);
        }
        return list;
    }

    public static void LoadPlayerStats(List<DataPlayerStats> list)
    {
        foreach (DataPlayerStats s in list)
        {
            // Matches by id; unknown ids are skipped and players missing from the list keep their
            // stats.
            Player p = players.Find(delegate(Player x) { return x.data.per.id == s.id; });
            if (p != null)
            {
                p.data.stats.matchCount = s.mac;
                p.data.stats.goal = s.gol;
                p.data.stats.assist = s.asist;
            }
        }
    }
}
