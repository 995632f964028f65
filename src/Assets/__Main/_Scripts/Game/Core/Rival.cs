/*
 * Holds the opponent team and its players; SetupTeam replaces both together.
 */
using System.Collections.Generic;

public static class Rival
{
    public static DataTeam team;
    public static List<Player> players;

    public static void SetupTeam(DataTeam Team)
    {
        team = Team;
        players = DataManager.CreatePlayers(team.id);
    }
}
