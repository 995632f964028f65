/*
 * Keeps the current league as static state: the organization, its teams, the full match list, the
 * table rows and a week counter. StartNew builds a fresh two-period fixture and StartOld restores
 * saved matches. Both then link matches to teams, rebuild table rows and ranks, and set the week.
 * PlayWeekMatches simulates one week's results from team strength, and UpdateStats must run
 * afterwards for the table to show them. Query methods filter the shared lists, so a league must
 * be started first.
 */
using UnityEngine;
using System.Collections.Generic;


public static class LeagueManager
{

    public static DataOrg org;
    public static List<DataTeam> teams;
    public static List<DataMatch> matches;
    public static List<DataMatchStats> stats;

    private static int _week;

    /// <summary>
    /// Clamped to 1..weekCount, so a fresh league with _week 0 reports week 1.
    /// </summary>
    public static int week
    {
        get
        {
            return Mathf.Clamp(_week, 1, weekCount);
        }
    }

    public static int nextWeek
    {
        get
        {
            return Mathf.Clamp(_week + 1, 1, weekCount);
        }
    }


    /// <summary>
    /// Each week holds teamCount/2 matches, so 4 teams in two periods give 12 matches and 6 weeks.
    /// </summary>
    public static int weekCount
    {
        get
        {
            return matches.Count / (teamCount / 2);
        }
    }

    public static int teamCount {
        get {
            return teams.Count;
        }
    }

    /// <summary>
    /// True once the raw counter reaches the last week.
    /// </summary>
    public static bool isComplated {
        get {
            return _week == weekCount;
        }
    }


    public static void ResetWeek()
    {
        SetWeek(0);
    }

    public static void IncWeek() {
        SetWeek(_week + 1);
    }

    public static int GetWeek() {
        return _week;
    }

    /// <summary>
    /// Clamps to 0..weekCount, so IncWeek stops at the last week: with 6 weeks, IncWeek from 6
    /// leaves 6.
    /// </summary>
    public static void SetWeek(int value) {

        _week = Mathf.Clamp(value, 0, weekCount);

    }

    public static DataTeam GetTeam(int team_id)
    {


        return teams.Find(delegate(DataTeam x) { return x.id == team_id;  });
    }


    /// <summary>
    /// all returns the shared list itself, not a copy. played selects durum 1, and any other type
    /// selects durum 0.
    /// </summary>
    public static List<DataMatch> GetMatches(MatchFindType type)
    {

        if (type == MatchFindType.all)
        {
            return matches;
        }

        int durum = 0;

        if (type == MatchFindType.played)
        {
            durum = 1;
        }

        return matches.FindAll(delegate(DataMatch x) { return x.durum == durum; });
    }

    public static List<DataMatch> GetWeekMatches(int week)
    {


        return matches.FindAll(delegate(DataMatch x) { return x.hafta == week; });
    }

    public static List<DataMatch> GetTeamMatches(MatchFindType type, int team_id)
    {

        if (type == MatchFindType.all)
        {
            return matches.FindAll(delegate(DataMatch x) { return x.t1_id ==  team_id || x.t2_id == team_id; });
        }

        int durum = 0;

        if (type == MatchFindType.played)
        {
            durum = 1;
        }

        return matches.FindAll(delegate(DataMatch x) { return x.durum == durum && (x.t1_id == team_id || x.t2_id == team_id); });
    }


    /// <summary>
    /// Returns the first match of that week involving the team, or null when it has none that week.
    /// </summary>
    public static DataMatch GetMatch(int week, int team_id)
    {


        return matches.Find(delegate(DataMatch x) { return x.hafta == week && ( x.t1_id == team_id || x.t2_id == team_id ); });
    }

    public static DataMatchStats GetTeamStats(int team_id)
    {
        

        return stats.Find(delegate(DataMatchStats x) { return x.takim_id == team_id; });
    }

    /// <summary>
    /// The fixture is always built with two periods, and the week starts at 0, before the first
    /// round is played.
    /// </summary>
    public static void StartNew(DataOrg Org, List<DataTeam> Teams)
    {
        
        org = Org;
        teams = Teams;

        matches = DataManager.CreateFixture(Teams, 2);
        
        DefineMatchesTeams();

        CreateStats();

        UpdateStats();

        ResetWeek();
    }

    /// <summary>
    /// Saved matches carry no team references, so DefineMatchesTeams relinks them before the stats
    /// are built.
    /// </summary>
    public static void StartOld(DataOrg Org, List<DataTeam> Teams, List<DataMatch> Matches, int Week)
    {

        org = Org;
        teams = Teams;
        matches = Matches;

        DefineMatchesTeams();

        CreateStats();

        UpdateStats();

        SetWeek(Week);
    }



    private static void DefineMatchesTeams()
    {
        foreach (DataMatch m in matches)
        {
            m.team1 = GetTeam(m.t1_id);

            m.team2 = GetTeam(m.t2_id);
        }
    }

    /// <summary>
    /// Rows start with num 0, so the first UpdateStats marks every team as down.
    /// </summary>
    private static void CreateStats()
    {
        stats = new List<DataMatchStats>();

        foreach (DataTeam t in teams)
        {
            DataMatchStats s = new DataMatchStats();
            s.team = t;
            s.takim_id = t.id;
            stats.Add(s);
        }
    }

    /// <summary>
    /// Reloads each row from that team's played matches and sorts the rows with
    /// DataMatchStats.CompareTo. It then writes the new 1-based rank into num and compares it with
    /// the old rank.
    /// </summary>
    public static void UpdateStats()
    {

        foreach (DataMatchStats stat in stats)
        {

            List<DataMatch> matches = GetTeamMatches(MatchFindType.played, stat.takim_id);

            if (matches == null)
            {
                matches = new List<DataMatch>();
            }
           
            stat.Load(matches);
        }

        stats.Sort(delegate(DataMatchStats x, DataMatchStats y) {
            
            return x.CompareTo(y);

        });

        for (int i = 0; i < stats.Count; i++)
        {
            int nn = i + 1; //Yeni dizilim ( Örneğin listeden 3.sıra geldiyse nn = 3 OLUYOR.. )

            int on = stats[i].num; //Eski dizilim

            stats[i].num = nn; // hesaplanan yeni sıralamayı atıyoruz ( Bu bilgiye daha sonra Club->Standings sahnesinde erişiyoruz )

            //aşağıdaki kod şuna bakıyor : Örneğin eski sıralamamız 3 şimdiki sıralama 5 ise demekki takımımız aşağı düştü ( Geriledi )
            if (on > nn) 
            {
                // A smaller rank number is higher in the table, so old rank 5 with new rank 3
                // counts as up.
                stats[i].up = PtsUp.up;
            }else
            if (on == nn)
            {
                stats[i].up = PtsUp.fix;
            }
            else
            {
                stats[i].up = PtsUp.down;
            }




        }
        
        
        

    }



    /// <summary>
    /// Reads team1.guc1 and team2.guc1, so the matches must be linked by StartNew or StartOld
    /// first. Results are written into the matches, and the table rows and week counter are left
    /// unchanged.
    /// </summary>
    public static void PlayWeekMatches(int Week)
    {

        List<DataMatch> matches = GetWeekMatches(Week);        

        foreach (DataMatch match in matches)
        {

            // Pauses the calling thread for a small random number of milliseconds before each
            // match.
            System.Threading.Thread.Sleep(Geom.Randomize(1, 11));

            List<int> ranges = new List<int>(); //İlk veri = ev sahibi takım, İkinçi veri = rakip takım, 3. veri = beraberlik pozisyonu

            int t1gp = match.team1.guc1;
            int t2gp = match.team2.guc1;

            // Builds weights for home win, away win and draw, with four times the strength gap
            // added to the stronger side. Example: guc1 70 against 60 gives dfG 40, weights 110
            // and 60, and a draw weight of 130/3 = 43.
            int dfG = Mathf.Abs(t1gp - t2gp) * 4;

            if (t1gp > t2gp)
            {
                t1gp += dfG;
            } else if (t1gp < t2gp)
            {
                t2gp += dfG;
            }

            ranges.Add(t1gp);//home
            ranges.Add(t2gp);//away
            ranges.Add((match.team1.guc1 + match.team2.guc1) / 3); //draw


            int skor1 = 0;
            int skor2 = 0;

            int max = 6; // 6 gole kadar atsın...

            // The index from SelectRandomRange picks the outcome: 0 for a home win, 1 for an away
            // win and anything else for a draw.
            int rndIndex = Geom.SelectRandomRange(ranges);
            if (rndIndex == 0) // ev sahibi daha şanslı...
            {
                // A winner that is not stronger draws its goals with max 3 instead of 6. When the
                // winner scores 1 the loser stays at 0; otherwise the loser's goals come from
                // Randomize(0, winner's goals).
                if (match.team1.guc1 <= match.team2.guc1)
                {
                    max = 3;
                }

                skor1 = Geom.Randomize(1, max);

                if (skor1 > 1)
                {
                    skor2 = Geom.Randomize(0, skor1); 
                }
            }
            else if (rndIndex == 1)
            {
                
                if (match.team1.guc1 >= match.team2.guc1)
                {
                    max = 3;
                }

                skor2 = Geom.Randomize(1, max);

                if (skor2 > 1)
                {
                    skor1 = Geom.Randomize(0, skor2); 
                }
            }
            else
            {
                // A draw gives both sides the same value from Randomize(0, 4).
                skor1 = Geom.Randomize(0, 4);
                skor2 = skor1;
            }

            // durum 1 marks the match as played, so Score and the played filters pick it up.
            match.durum = 1;
            match.skor1 = skor1;
            match.skor2 = skor2;


        }



    }





}
