/*
 * Snapshot of a running league for saving and restoring. Save gathers the organization and user
 * team ids, the raw week counter, all matches and the player stats, and writes them under game_
 * plus the organization id. Load rebuilds the organization and teams from the data files, then
 * restores the user, tactics and league state.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class GameData
{
    public int org_id;
    public int team_id;
    public int week;

    public Formation squad;
    
    public DataMatch[] matches;

    public DataPlayerStats[] playerStats;

    public GameData()
    {
    }

    public static void Save()
    {

        GameData data = new GameData();

        data.org_id = LeagueManager.org.id;

        data.team_id = User.team.id;

        data.week = LeagueManager.GetWeek();

        // Only the match ids, scores and state are serialized here. The team references are
        // dropped, which is why StartOld relinks them on load.
        data.matches = LeagueManager.matches.ToArray();

        data.playerStats = User.GetPlayerStats().ToArray();

        DataFile.SaveClass<GameData>("game_" + data.org_id, data);


    }

    /// <summary>
    /// Sets up the user team before loading its player stats and before passing User.players to
    /// TacticsEditor, and restores the league last with the saved week. Teams come from CreateTeams
    /// by org id, so data.team_id must belong to that organization for myTeam to be found.
    /// </summary>
    public static void Load(GameData data) {

        DataOrg org = DataManager.CreateOrg(data.org_id);

        List<DataTeam> teams = DataManager.CreateTeams(data.org_id);

        DataTeam myTeam = teams.Find(delegate(DataTeam x) { return x.id == data.team_id; });

        
        List<DataMatch> matches = new List<DataMatch>(data.matches);
        List<DataPlayerStats> playerStats = new List<DataPlayerStats>(data.playerStats);


        User.SetupTeam(myTeam);
        User.LoadPlayerStats(playerStats);

        TacticsEditor.LoadPlayerHandlers(User.players);

        Tactics.Load(myTeam.id);

        LeagueManager.StartOld(org, teams, matches, data.week);
        
    }




}
