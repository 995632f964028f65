/*
 * Holds saved match records and league-table rows. DataMatchStats.Load rebuilds one team's row
 * from its matches, and CompareTo orders rows for the table. The team references on both classes
 * are not serialized and are relinked by LeagueManager after a load.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DataMatch
{
    public int id;
    /// <summary>
    /// 0 marks an unplayed match and 1 a played one, as set by the fixture builder and the match
    /// simulation.
    /// </summary>
    public int durum;
    public int hafta;
    public int t1_id;
    public int t2_id;
    public int skor1;
    public int skor2;

    [System.NonSerialized]
    public DataTeam team1;

    [System.NonSerialized]
    public DataTeam team2;

    public DataMatch()
    {
    }

    /// <summary>
    /// Returns the placeholder s while the match is unplayed, and otherwise the score, such as "2 -
    /// 1". Any non-zero durum shows the score.
    /// </summary>
    public string Score(string s = "-")
    {
        return durum == 0? s : skor1 + " - " + skor2;
    }

}

[System.Serializable]
public class DataMatchStats
{
    
    public int takim_id;
    public int num;
    public int o; //oynadıgı ma
    public int g; //galibiyet
    public int b; //beraberlik
    public int m; //mağlubiyet
    public int a; //atılan gol
    public int y; //yenilen gol
    public int av; //averaj
    public int p; //puan

    [System.NonSerialized]
    public PtsUp up;

    [System.NonSerialized]
    public DataTeam team;

    public DataMatchStats() { }


    /// <summary>
    /// Recomputes all totals from the given list, which must hold only this team's matches. o is
    /// simply the list size, and any match where the team is not t1 is read from the t2 side.
    /// Example: results 2-1, 0-0 and 1-3 give g 1, b 1, m 1, a 3, y 4, av -1 and p 4.
    /// </summary>
    public void Load(List<DataMatch> matches)
    {
        o = matches.Count;
        g = 0;
        b = 0;
        m = 0;
        a = 0;
        y = 0;

        foreach (DataMatch match in matches)
        {
            int g1 = 0;
            int g2 = 0;
            if (takim_id == match.t1_id)
            {
                g1 = match.skor1;
                g2 = match.skor2;
            }
            else
            {
                g1 = match.skor2;
                g2 = match.skor1;
            }

            if (g1 > g2)
            {
                g++;
            }
            else if (g1 == g2)
            {
                b++;
            }
            else
            {
                m++;
            }

            a += g1;
            y += g2;
        }

        av = a - y;
        p = g * 3 + b;
    }

    /// <summary>
    /// Ranks by points, then goal difference, then goals scored, all descending. It returns -1 when
    /// this row comes first, 0 for a full tie and 1 otherwise. Example: 10 points beats 9, and at
    /// 10 points each a difference of +5 beats +3.
    /// </summary>
    public int CompareTo(DataMatchStats x)
    {
            if (p > x.p)
            {
                return -1;
            }
            else if (p == x.p && av > x.av)
            {
                return -1;
            }
            else if (p == x.p && av == x.av && a > x.a)
            {
                return -1;
            }
            else if (p == x.p && av == x.av && a == x.a)
            {
                return 0;
            }
            return 1;
    }

}
