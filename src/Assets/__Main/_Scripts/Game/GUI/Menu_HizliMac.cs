/*
 * Lets the player pick their own team and a rival for a one-off match. Both grids page through the
 * same list of club teams, sorted by name. Each grid has its own next and back buttons, which move
 * by _limit rows and wrap around at both ends. The chosen rows are highlighted, orange for the
 * user and blue for the rival. When a page is rebound, the selection is moved to the new row whose
 * id matches. Play builds a DataMatch from the two ids, sets up User and Rival, sets Game.mode to
 * quickMatch and opens the match-start screen. Without both picks it blinks the nav title.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public class Menu_HizliMac : BaseGUIMenu
{
    public static Menu_HizliMac current;
    public GridController grid1, grid2;
    public BitControl btn_n1, btn_b1, btn_n2, btn_b2;

    List<DataTeam> _teams;
    /// <summary>
    /// _start1 and _start2 are the index of the first team shown in each grid, and _limit is the
    /// page size.
    /// </summary>
    int _start1, _start2, _limit = 10;
    /// <summary>
    /// Selected rows for each grid, or null; they are replaced by the matching row whenever that
    /// team's page is rebound.
    /// </summary>
    GridRow _selRow1, _selRow2;

    protected override void OnAwake()
    {
        current = this;
        Close();

        btn_n1.MouseClick += Btn_n1_MouseClick;
        btn_b1.MouseClick += Btn_b1_MouseClick;
        btn_n2.MouseClick += Btn_n2_MouseClick;
        btn_b2.MouseClick += Btn_b2_MouseClick;

        grid1.NewRowAdded = NewRowAdded1;
        grid2.NewRowAdded = NewRowAdded2;
        grid1.RowMouseClick = Row_MouseClick1;
        grid2.RowMouseClick = Row_MouseClick2;
    }

    protected override void OnShow()
    {
        _selRow1 = null;
        _selRow2 = null;

        Nav.Show(this, NavButton.backNext, "back", "play");
        Nav.SetTitle("Select Your and Rival Team");

        // The team list is rebuilt and sorted only when isFirstShow is false; otherwise the
        // existing _teams is reused.
        if (!isFirstShow)
        {
            _teams = DataManager.CreateTeams(TeamType.club);
            // Ordered alphabetically by ad using string.CompareTo.
            _teams.Sort((DataTeam x, DataTeam y) => { return x.ad.CompareTo(y.ad); });
        }

        LoadTeams(grid1, 0);
        LoadTeams(grid2, 0);
    }

    public override void OnBackClick()
    {
        Menu.Show(Menu_Ana.current);
    }

    public override void OnNextClick()
    {
        if (_selRow1 != null && _selRow2 != null)
        {
            DataMatch match = new DataMatch();
            // items["id"] holds the boxed team.id stored by LoadTeams, so the unboxing cast
            // requires that id to be an int.
            match.t1_id = (int)_selRow1.items["id"];
            match.t2_id = (int)_selRow2.items["id"];

            // Both teams are recreated from their ids through DataManager.CreateTeam, not taken
            // from the row's "team" item.
            match.team1 = DataManager.CreateTeam(match.t1_id);
            match.team2 = DataManager.CreateTeam(match.t2_id);

            User.SetupTeam(match.team1);
            Rival.SetupTeam(match.team2);

            Game.match = match;
            Game.mode = GameMode.quickMatch;
            Menu.Show(Menu_MacBaslat.current);
        }
        else
        {
            Nav.BilinkTitle();
        }
    }

    void Btn_n1_MouseClick(object sender, MouseEventArgs e)
    {
        _start1 += _limit;
        // Wraps to the first page. With 25 teams, the starts go 0, 10, 20, and then 30 is at least
        // 25, so it goes back to 0.
        if (_start1 >= _teams.Count) _start1 = 0;

        LoadTeams(grid1, _start1);
    }

    void Btn_b1_MouseClick(object sender, MouseEventArgs e)
    {
        _start1 -= _limit;
        // Wraps to the last page's start. With 25 teams, 0 - 10 is negative, so the start becomes
        // (25 - 1) / 10 * 10 = 20 through integer division.
        if (_start1 < 0) _start1 = (_teams.Count - 1) / _limit * _limit;

        LoadTeams(grid1, _start1);
    }

    void Btn_n2_MouseClick(object sender, MouseEventArgs e)
    {
        _start2 += _limit;
        if (_start2 >= _teams.Count) _start2 = 0;

        LoadTeams(grid2, _start2);
    }

    void Btn_b2_MouseClick(object sender, MouseEventArgs e)
    {
        _start2 -= _limit;
        if (_start2 < 0) _start2 = (_teams.Count - 1) / _limit * _limit;

        LoadTeams(grid2, _start2);
    }

    void LoadTeams(GridController grid, int start)
    {
        DataTable table = new DataTable();
        // Takes at most _limit teams from start onward, so a last page that starts at 20 with 25
        // teams shows indices 20 to 24.
        for (int i = start; i < start + _limit && i < _teams.Count; i++)
        {
            DataTeam team = _teams[i];
            var row = table.NewRow();
            row["team"] = team;
            row["id"] = team.id;
            row["ad"] = team.ad;
            row["logo"] = team.logo;
            row["ulke"] = team.ulke.ToUpper();
        }
        grid.BindTable(table);
    }

    void NewRowAdded1(object sender, GridRow row)
    {
        // If the selected team appears on the freshly bound page, the selection is moved to the
        // new row object and recoloured. Otherwise _selRow1 keeps pointing at the old row.
        if(_selRow1 != null)
            if(_selRow1.items["id"].ToString() == row.items["id"].ToString())
            {
                _selRow1 = row;
                row.control.SetColor(Trans.MakeColor(255, 175, 0));
            }
    }

    void NewRowAdded2(object sender, GridRow row)
    {
        if (_selRow2 != null)
            if (_selRow2.items["id"].ToString() == row.items["id"].ToString())
            {
                _selRow2 = row;
                row.control.SetColor(Trans.MakeColor(0, 175, 255));
            }
    }

    void Row_MouseClick1(object sender, MouseEventArgs e)
    {
        // The previously selected row goes back to black before the clicked row takes the user
        // colour (255, 175, 0).
        GridRow row = sender as GridRow;
        if (_selRow1 != null)
            _selRow1.control.SetColor(Color.black);

        _selRow1 = row;
        row.control.SetColor(Trans.MakeColor(255, 175, 0));
    }

    void Row_MouseClick2(object sender, MouseEventArgs e)
    {
        // Same as grid1, but with the rival colour (0, 175, 255).
        GridRow row = sender as GridRow;
        if (_selRow2 != null)
            _selRow2.control.SetColor(Color.black);

        _selRow2 = row;
        row.control.SetColor(Trans.MakeColor(0, 175, 255));
    }
}
