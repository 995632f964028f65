/*
 * Builds game objects from JSON resource files. Each lookup loads the whole file (organizations,
 * teams, tactics or players) through DataFile, scans every entry and wraps the matching ones in
 * data objects. CreateFixture turns a team list into a round-robin schedule. It gives each team a
 * distinct random slot number, GenerateFixture pairs the slot numbers week by week, and the pairs
 * are then mapped back to team ids as DataMatch records. The private Match and Team classes only
 * carry slot numbers through that step.
 */
using UnityEngine;
using System.Collections.Generic;
using SimpleJSON;

public static class DataManager
{
    /// <summary>
    /// Returns the first organization whose id matches, or null when none does.
    /// </summary>
    public static DataOrg CreateOrg(int org_id)
    {
        JSONNode nodes = DataFile.LoadResJSon("datas/organizations");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["id"].AsInt == org_id)
            {
                return new DataOrg(nodes[i]);
            }
        }
        
        return null;
    }

    /// <summary>
    /// Collects every organization whose takim_tur equals the numeric value of the team type,
    /// giving an empty list when none match.
    /// </summary>
    public static List<DataOrg> CreateOrgs(TeamType team_type)
    {
        List<DataOrg> orgs = new  List<DataOrg>();

        JSONNode nodes = DataFile.LoadResJSon("datas/organizations");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["takim_tur"].AsInt == (int) team_type)
            {
                orgs.Add(new DataOrg(nodes[i]));
            }
        }

        return orgs;

    }


    public static DataTeam CreateTeam(int team_id)
    {

        JSONNode nodes = DataFile.LoadResJSon("datas/teams");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["id"].AsInt == team_id)
            {
                return new DataTeam(nodes[i]);
            }
        }

        return null;
    }

    /// <summary>
    /// A team belongs to an organization when either org_id1 or org_id2 equals the id, so one team
    /// can appear in the lists of two organizations.
    /// </summary>
    public static List<DataTeam> CreateTeams(int org_id)
    {

        List<DataTeam> teams = new List<DataTeam>();

        JSONNode nodes = DataFile.LoadResJSon("datas/teams");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (
                nodes[i]["org_id1"].AsInt == org_id ||
                nodes[i]["org_id2"].AsInt == org_id
            )
            {
                teams.Add(new DataTeam(nodes[i]));
            }
        }

        return teams;
    }

    public static List<DataTeam> CreateTeams(TeamType team_type)
    {
        List<DataTeam> teams = new List<DataTeam>();

        JSONNode nodes = DataFile.LoadResJSon("datas/teams");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["tur"].AsInt == (int) team_type)
            {
                teams.Add(new DataTeam(nodes[i]));
            }
        }

        return teams;
    }




    /// <summary>
    /// Tactics are looked up by team id, not by their own id. The first entry for that team is
    /// used, and null is returned if there is none.
    /// </summary>
    public static DataTactics CreateTactics(int team_id)
    {
        
        JSONNode nodes = DataFile.LoadResJSon("datas/tactics");

        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["team_id"].AsInt == team_id)
            {
                return new DataTactics(nodes[i]);
            }
        }


        return null;


    }



    /// <summary>
    /// Each matching entry creates a new Player loaded from a DataPlayer, so repeated calls give
    /// separate Player objects.
    /// </summary>
    public static List<Player> CreatePlayers(int team_id)
    {
        
        List<Player> players = new List<Player>();
        
        JSONNode nodes = DataFile.LoadResJSon("datas/players");
        
        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["takim_id"].AsInt == team_id)
            {
                Player player = new Player();
                player.Load(new DataPlayer(nodes[i]));
                players.Add(player);
            }
        }
        
        return players;
    }

    /// <summary>
    /// Selects players by their ulke field instead of by team.
    /// </summary>
    public static List<Player> CreatePlayers(string country)
    {
        
        List<Player> players = new List<Player>();
        
        JSONNode nodes = DataFile.LoadResJSon("datas/players");
        
        for (int i = 0; i < nodes.Count; i++)
        {
            if (nodes[i]["ulke"] == country)
            {
                Player player = new Player();
                player.Load(new DataPlayer(nodes[i]));
                players.Add(player);
            }
        }
        
        return players;
    }


    /// <summary>
    /// Match ids start at 1 and follow GenerateFixture's order, with first-period matches before
    /// second-period ones. Every match starts unplayed (durum 0) at 0-0. Example: teams with ids 7
    /// and 9 drawn as slots 1 and 0 turn slot pair (0, 1) into a match with t1_id 9 and t2_id 7.
    /// </summary>
    public static List<DataMatch> CreateFixture(List<DataTeam> teams, int periodCount)
    {
        List<DataMatch> matches = new List<DataMatch>();

        List<int> list = new List<int>();
        List<Team> teamList = new List<Team>();

        // Gives each team a slot number that is not yet in list, so no two teams share a slot; the
        // slots decide who meets whom in which week.
        foreach (DataTeam team in teams)
        {
                Team t = new Team();
                t.id = team.id;
                t.num = SelectRandomNum(teams.Count, list);

                teamList.Add(t);
                list.Add(t.num);
        }

        int id = 1;

        List<Match> localMatches = GenerateFixture(teams.Count, periodCount);

        // Finds the home and away team by slot number. A team can match at most one side, since a
        // match's home and away slots differ.
        foreach (Match m in localMatches)
        {
            foreach (Team t in teamList)
            {
                if (m.homeNum == t.num)
                {
                    m.homeTeamId = t.id;
                }
                else
                if (m.awayNum == t.num)
                {
                    m.awayTeamId = t.id;
                }
            }

            DataMatch match = new DataMatch();

            match.id = id;
            match.durum = 0;
            match.skor1 = 0;
            match.skor2 = 0;

            match.hafta = m.week;
            match.t1_id = m.homeTeamId;
            match.t2_id = m.awayTeamId;

            matches.Add(match);

            id++;
        }

        return matches;
    }

    /// <summary>
    /// Keeps drawing random numbers until one is not already in the list, and returns that value.
    /// </summary>
    private static int SelectRandomNum(int limit, List<int> list)
    {
        while (true)
        {
            int o = Geom.Randomize(0, limit);
            if (!list.Contains(o))
            {
                return o;
            }
        }
    }

    /// <summary>
    /// Uses the circle method. Slot 0 stays fixed while the others rotate one place each week, and
    /// pairing the i-th slot with its mirror from the end gives teamCount/2 matches a week over
    /// teamCount-1 weeks.
    /// </summary>
    private static List<Match> GenerateFixture(int teamCount, int periodCount)
    {
        List<Match> matches = new List<Match>();

        List<int> nums = new List<int>();

        //takım sayısı -1
        int TC = teamCount - 1;

        //takım sayısı / 2
        int TCHALF = teamCount / 2;

        for (int i = 0; i < teamCount; i++)
        {
            nums.Add(i);
        }

        //hafta sayısı kadar dön
        for (int week = 0; week < TC; week++)
        {
            // Home and away are swapped on odd-indexed weeks, which alternates the side a slot
            // plays on. Trace for 4 teams: week 1 on [0,1,2,3] gives 0-3 and 1-2. Week 2 on
            // [0,3,1,2] gives 2-0 and 1-3. Week 3 on [0,2,3,1] gives 0-1 and 2-3, covering all six
            // pairs.
            for (int i = 0; i < TCHALF; i++)
            {
                int home = i;
                int away = teamCount - 1 - i;

                Match match = new Match();
                matches.Add(match);

                match.week = week + 1;
                
                if (week % 2 == 0)
                {
                    match.homeNum = nums[home];
                    match.awayNum = nums[away];
                }
                else
                {
                    match.homeNum = nums[away];
                    match.awayNum = nums[home];
                }
            }

            //listeye yeniden düzen veriyoruz
            List<int> newNums = new List<int>();

            // Builds the next week's order: the first slot is kept, the last slot moves to second
            // place and the rest shift one step right, so [0,1,2,3] becomes [0,3,1,2].
            newNums.Add(nums[0]);
            newNums.Add(nums[nums.Count -1]);

            for (int i = 1; i < nums.Count - 1; i++)
            {
                newNums.Add(nums[i]);
            }

            nums = newNums;

        }

        //çift dönüşlü ise 2. devreyi yaz...
        if (periodCount == 2)
        {
            // C is taken before the loop, so only first-period matches are copied. Each copy swaps
            // sides and is placed TC weeks later: for 4 teams, week 1's 0-3 becomes 3-0 in week 4.
            // Any periodCount other than 2 yields a single period.
            int C = matches.Count;

            for (int i = 0; i < C; i++)
            {
                Match m1 = matches[i];
                Match m2 = new Match();

                m2.week = TC + m1.week;

                m2.homeNum = m1.awayNum;
                m2.awayNum = m1.homeNum;
                
                matches.Add(m2);
            }
        }

        return matches;
    }

    

    /// <summary>
    /// Carries slot numbers out of GenerateFixture and the team ids that CreateFixture fills in.
    /// </summary>
    private class Match
    {
        public int week;
        public int homeNum;
        public int awayNum;

        public int homeTeamId;
        public int awayTeamId;
    }

    /// <summary>
    /// Pairs a team id with its random slot number.
    /// </summary>
    private class Team
    {
        public int id;
        public int num;
    }
}
