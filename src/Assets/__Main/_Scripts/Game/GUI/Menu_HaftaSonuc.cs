/*
 * Shows the results of the league week just finished (LeagueManager.week). Menu_Ana opens it after
 * a league match. On show it calls LeagueManager.UpdateStats before filling the grid. The user's
 * team is marked with a star and a yellow row, as in the fixture list. Only the Next button is
 * offered, and Next returns to the league hub; Back does nothing.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;

public class Menu_HaftaSonuc : BaseGUIMenu
{
    public static Menu_HaftaSonuc current;
    public GridController grid;

    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        grid.NewRowAdded = NewRowAdded;
    }

    protected override void OnShow()
    {
        Menu.SetTitle("week " + LeagueManager.week + " results");
        Nav.Show(this, NavButton.next, "back", "next");
        Nav.SetTitle(LeagueManager.org.ad, LeagueManager.org.flag);

        // Stats are updated before the grid loads, so each visit to this screen triggers an
        // UpdateStats call.
        LeagueManager.UpdateStats();
        LoadMatches(LeagueManager.week);
    }

    public override void OnBackClick()
    {
    }

    public override void OnNextClick()
    {
        Menu.Show(Menu_Lig.current);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        string uid = User.team.id.ToString();
        // Row ids are the boxed values put in by LoadMatches, so they are compared through
        // ToString against the user's team id.
        if (row.items["t1_id"].ToString() == uid)
        {
            row["ad1"].Text += " *";
            row.control.SetColor(UnityEngine.Color.yellow);
        }
        else if (row.items["t2_id"].ToString() == uid)
        {
            row["ad2"].Text += " *";
            row.control.SetColor(UnityEngine.Color.yellow);
        }
    }

    void LoadMatches(int week)
    {
        List<DataMatch> matches = LeagueManager.GetWeekMatches(week);
        DataTable table = new DataTable();
        foreach (var item in matches)
        {
            var row = table.NewRow();
            row["t1_id"] = item.t1_id;
            row["t2_id"] = item.t2_id;
            row["ad1"] = item.team1.ad;
            row["ad2"] = item.team2.ad;
            row["logo1"] = item.team1.logo;
            row["logo2"] = item.team2.logo;
            row["skor"] = item.Score("vs");
        }
        grid.BindTable(table);
    }
}
