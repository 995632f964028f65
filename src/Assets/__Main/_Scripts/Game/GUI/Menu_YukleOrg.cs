/*
 * Load-game screen. LoadDatas tries save slots game_1 to game_10 and shows one row for each slot
 * that loads. Each row displays the saved org, team and week. Clicking a row starts a loading fade
 * and, two seconds later, loads that game and opens the league menu. The new button goes to
 * new-game setup instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_YukleOrg : BaseGUIMenu
{
    public static Menu_YukleOrg current;

    public BitControl pnl_loading;
    public BitControl btn_new;
    public GridController grid;
    GridRow _selRow;
    #region Init
    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        AddClick(btn_new, Btn_NewClick);
        grid.NewRowAdded = NewRowAdded;
        grid.RowMouseClick = RowClick;
    }

    protected override void OnShow()
    {
        Nav.Show(this, NavButton.back, "back", "next");
        JQ.Show(grid.control);
        JQ.Hide(pnl_loading);
        LoadDatas();
    }
    #endregion

    #region Navigation
    public override void OnBackClick()
    {
        Menu.Show(Menu_Ana.current);
    }

    public override void OnNextClick()
    {
    }
    #endregion

    #region Load From
    void LoadDatas()
    {
        DataTable dt = new DataTable();
        for(int i = 1; i < 11; i++)
        {
            // A slot that fails to load is skipped, so empty slots produce no row.
            try
            {
                GameData gd = DataFile.LoadClass<GameData>("game_" + i);
                Dictionary<string, object> row = dt.NewRow();
                row["object"] = gd;
            }
            catch { }
        }
        grid.BindTable(dt);
        // Height is 60 per row plus one extra 60. Three saves make it 240.
        grid.control.Size = new Size(grid.control.Size.Width, 60 * (grid.rows.Count + 1));
    }

    void Btn_NewClick(object sender, MouseEventArgs e)
    {
        Menu.Show(Menu_YeniOrg.current);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        GameData gameEx = row.data as GameData;
        DataOrg org = DataManager.CreateOrg(gameEx.org_id);
        DataTeam team = DataManager.CreateTeam(gameEx.team_id);
        int week = gameEx.week;
        // A stored week below 1 is shown as week 1.
        if (week < 1)
        {
            week = 1;
        }

        row["o_logo"].Image = org.logo;
        row["o_ad"].Text = org.ad;
        row["t_logo"].Image = team.logo;
        row["t_ad"].Text = team.ad.ToUpper();
        row["hafta"].Text = "Week " + week;
    }

    void RowClick(object sender, MouseEventArgs e)
    {
        // A click starts loading at once; there is no separate confirm step.
        _selRow = sender as GridRow;
        Nav.Hide();
        Menu.SetTitle(string.Empty);
        JQ.Hide(grid.control);
        JQ.Fade(pnl_loading, 0, 0.85f, 1f);
        Invoke("DoStartOrg", 2);
    }
    #endregion

    void DoStartOrg()
    {
        GameData gameEx = _selRow.data as GameData;

            // The game count is reset before the saved game is loaded, and the tactics menu is
            // marked to redo its setup.
            Game.gameCount = 0;
            GameData.Load(gameEx);
            Menu_Taktik.current.ResetFirstShow();
            Menu.Show(Menu_Lig.current);
    }
}
