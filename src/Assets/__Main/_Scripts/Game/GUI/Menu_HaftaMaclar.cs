/*
 * Lists the fixtures of the coming league week (LeagueManager.nextWeek) and launches the user's
 * match. Rows for the user's team get a star after the name and a yellow tint. Next simulates the
 * whole week through LeagueManager and resets the user's own match to 0-0. It adds one to the
 * match count of each ace player and sets up the opposing side as Rival. It then advances the
 * week, saves, stores the match in Game with mode league and opens the match-start screen.
 * Menu_Ana later reads that mode to return to the week results.
 */
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_HaftaMaclar : BaseGUIMenu
{
    public static Menu_HaftaMaclar current;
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
        Menu.SetTitle("week " + LeagueManager.nextWeek + " matches");
        Nav.Show(this, NavButton.backNext, "back", "go match");
        Nav.SetTitle(LeagueManager.org.ad, LeagueManager.org.flag);

        LoadMatches(LeagueManager.nextWeek);
    }

    public override void OnBackClick()
    {
        Menu.Show(Menu_Lig.current);
    }

    public override void OnNextClick()
    {
        LeagueManager.PlayWeekMatches(LeagueManager.nextWeek);

        // The user's match is fetched after PlayWeekMatches, and its score is zeroed because it is
        // handed to Game.match to be played on the match screen.
        DataMatch match = LeagueManager.GetMatch(LeagueManager.nextWeek, User.team.id);
        match.skor1 = 0;
        match.skor2 = 0;

        // Useri hazirla
        List<Player> acePlayers = User.GetAcePlayers();
        foreach (var item in acePlayers)
            item.data.stats.matchCount += 1;

        //  Karsi takimi hazirla
        if (User.team.id == match.team1.id)
            Rival.SetupTeam(match.team2);
        else
            Rival.SetupTeam(match.team1);

        // IncWeek runs before GameData.Save, so the saved data already holds the advanced week
        // along with the week's results.
        LeagueManager.IncWeek();
        GameData.Save();

        Game.gameCount++;
        Game.match = match;
        Game.mode = GameMode.league;
        Menu.Show(Menu_MacBaslat.current);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        // The id is compared as a string because the row items hold the boxed t1_id and t2_id
        // values stored by LoadMatches.
        string uid = User.team.id.ToString();
        if (row.items["t1_id"].ToString() == uid)
        {
            row["ad1"].Text += " *";
            row.control.SetColor(Color.yellow);
        }
        else if (row.items["t2_id"].ToString() == uid)
        {
            row["ad2"].Text += " *";
            row.control.SetColor(Color.yellow);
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
