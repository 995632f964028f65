/*
 * Team-selection screen for a new league. It reads the org and the name-sorted team list that
 * Menu_YeniOrg prepared and splits the teams across two grids: the first ten, then the rest.
 * Clicking a row makes it the single selection. Next plays a loading fade and then, two seconds
 * later, DoStartOrg sets up the user's team, its tactics and a new saved league.
 */
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_TakimSec : BaseGUIMenu
{
    public static Menu_TakimSec current;

    public BitControl pnl_loading;
    public GridController grid1;
    public GridController grid2;
    /// <summary>
    /// Selected row, shared by both grids; null until a row is clicked.
    /// </summary>
    GridRow _selRow;
    #region Init
    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        grid1.NewRowAdded = NewRowAdded;
        grid2.NewRowAdded = NewRowAdded;
        grid1.RowMouseClick = Row_MouseClick;
        grid2.RowMouseClick = Row_MouseClick;
    }

    protected override void OnShow()
    {
        JQ.Show(grid1.control);
        JQ.Show(grid2.control);
        JQ.Hide(pnl_loading);

        Nav.Show(this, NavButton.backNext, "back", "start");
        Nav.SetTitle(Menu_YeniOrg.current.mOrg.ad, Menu_YeniOrg.current.mOrg.flag);
        _selRow = null;
        DataTable dt = new DataTable();
        DataTable dt2 = new DataTable();
        try
        {
            // The first ten teams go to grid1. With fewer teams, indexing fails past the end and
            // the catch stops the loop, keeping the rows already built.
            for (int i = 0; i < 10; i++)
            {
                DataTeam t = Menu_YeniOrg.current.mTeams[i];
                Dictionary<string, object> row = dt.NewRow();
                // The DataTeam object itself is stored in the row so DoStartOrg can read it back.
                row["team"] = t;
                row["id"] = t.id;
                row["ad"] = t.ad;
                row["logo"] = t.logo;
                row["guc"] = Menu.GetStarIcon(1, t.guc1);
            }
        }
        catch { }

        try
        {
            // Every team from index 10 onward goes to grid2.
            for (int i = 10; i < Menu_YeniOrg.current.mTeams.Count; i++)
            {
                DataTeam t = Menu_YeniOrg.current.mTeams[i];
                Dictionary<string, object> row = dt2.NewRow();
                row["team"] = t;
                row["id"] = t.id;
                row["ad"] = t.ad;
                row["logo"] = t.logo;
                row["guc"] = Menu.GetStarIcon(1, t.guc1);
            }
        }
        catch { }

        grid1.BindTable(dt);
        grid2.BindTable(dt2);
    }
    #endregion

    void NewRowAdded(object sender, GridRow row)
    {
        row.control.playSound = true;
    }

    #region Navigation
    public override void OnBackClick()
    {
        Menu.Show(Menu_YeniOrg.current);
    }

    public override void OnNextClick()
    {
        if (_selRow != null)
        {
            Nav.Hide();
            Menu.SetTitle(string.Empty);
            JQ.Hide(grid1.control);
            JQ.Hide(grid2.control);
            JQ.Fade(pnl_loading, 0, 0.85f, 1f);
            // DoStartOrg runs after 2 seconds, letting the loading panel fade in first.
            Invoke("DoStartOrg", 2);
        }
        else
        {
            // Without a selection nothing starts, and the title prompts the user instead.
            Nav.SetTitle("Select Your Team");
        }
    }
    #endregion

    void Row_MouseClick(object sender, MouseEventArgs e)
    {
        GridRow row = sender as GridRow;
        if (_selRow != null)
        {
            // Only one row stays red: the previous selection is reset to black.
            _selRow.control.SetColor(Color.black);
        }
        _selRow = row;
        row.control.SetColor(Color.red);
    }

    void DoStartOrg()
    {
        // The order matters: User.players is read after SetupTeam has set the team up, and the
        // tactics are loaded for that same team id before the league starts and the game is saved.
        DataTeam team = _selRow.items["team"] as DataTeam;
        Game.gameCount = 0;
        User.SetupTeam(team);
        TacticsEditor.LoadPlayerHandlers(User.players);
        Tactics.Load(team.id);

        LeagueManager.StartNew(Menu_YeniOrg.current.mOrg, Menu_YeniOrg.current.mTeams);
        GameData.Save();
        // Makes the tactics menu redo its setup when it is next shown for this new game.
        Menu_Taktik.current.ResetFirstShow();
        Menu.Show(Menu_Lig.current);
    }

}
