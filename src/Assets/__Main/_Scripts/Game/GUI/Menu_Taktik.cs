/*
 * Formation and line-up editor. A grid lists five fixed formations, and picking a different one
 * applies it, saves it and reloads the player list. Players' tactics handlers can be dragged on
 * the pitch area: select grabs one handler, mouse moves reposition it, and release runs
 * DoHandlerBreak a short moment later. That step drops the handler onto the nearest active point
 * and swaps it with the handler already there. _handler holds the handler being dragged, or null
 * when none is.
 */
using System;
using UnityEngine;
using Bitverse.Unity.Gui;

public class Menu_Taktik : BaseGUIMenu
{
    public static Menu_Taktik current;

    public GridController grid;
    GridRow _selRow;
    TacticsEditorHandler _handler;

    #region Init
    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        grid.NewRowAdded = NewRowAdded;
        grid.RowMouseClick = Row_MouseClick;
        TacticsEditor.areaControl.MouseMove += AreaControl_MouseMove;
    }

    protected override void OnShow()
    {
        Menu_Oyuncular.current.Show();
        // The grids and handler callbacks are rebuilt only when isFirstShow is false.
        // ResetFirstShow is called after a new or loaded game.
        if (!isFirstShow)
        {
            GetControl("takim_logo").Image = User.team.logo;
            GetControl("takim_ad").Text = User.team.ad.ToUpper() + "    -    FORMATION";
            LoadFormations();
            Menu_Oyuncular.current.grid1.control.Visible = true;
            Menu_Oyuncular.current.grid2.control.Visible = false;
            Menu_Oyuncular.current.GetControl("text1").Text = "PLAYERS (LineUp)";
            Menu_Oyuncular.current.LoadPlayers(GridAnim.startTopRight);
            foreach (Player p in User.players)
            {
                p.tacticsHandler.OnHandlerSelect = this.OnHandlerSelect;
                p.tacticsHandler.OnHandlerUnSelect = this.OnHandlerUnSelect;
            }
        }
    }

    void LoadFormations()
    {
        DataTable dt = new DataTable();
        // The key is read back as an integer and cast to Formation, so each label must match the
        // Formation value with that number.
        dt.AddKeyRow("0", "4 - 5 - 1");
        dt.AddKeyRow("1", "4 - 4 - 2");
        dt.AddKeyRow("2", "4 - 3 - 3");
        dt.AddKeyRow("3", "3 - 5 - 2");
        dt.AddKeyRow("4", "3 - 4 - 3");
        grid.BindTable(dt);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        row.control.playSound = true;
        // Highlights the row for the formation already active.
        if ((int)Tactics.current.activeFormation == row.intValue("key"))
        {
            _selRow = row;
            _selRow.control.SetColor(Trans.MakeColor(70, 170, 0));
        }
    }

    void Row_MouseClick(object sender, MouseEventArgs e)
    {
        GridRow row = sender as GridRow;
        Formation fromation = (Formation)row.intValue("key");

        if (_selRow != null)
        {
            _selRow.control.SetColor(Trans.MakeColor(60, 80, 60));
        }
        _selRow = row;
        _selRow.control.SetColor(Trans.MakeColor(70, 170, 0));

        // Clicking the active formation again only recolours the row. Nothing is saved and the
        // players are not reloaded.
        if (fromation != Tactics.current.activeFormation)
        {
            Tactics.SelectFormation(fromation);
            Tactics.Save();
            Menu_Oyuncular.current.LoadPlayers(GridAnim.none);
        }
    }

    void OnHandlerSelect(TacticsEditorHandler handler)
    {
        // While a handler is being dragged, selecting another one is ignored.
        if (_handler == null)
        {
            _handler = handler;
            JQ.SetOpacity(handler.control, 0.5f);
        }
    }

    void AreaControl_MouseMove(object sender, Vector2 pos)
    {
        if (_handler != null)
        {
            // Places the handler offset from the pointer: 10 off x, and its height plus 35 off y.
            // A 40-high handler sits 75 off the pointer.
            pos.x -= 10;
            pos.y -= _handler.control.Size.Height + 35;
            _handler.Coord = pos;
        }
    }

    void OnHandlerUnSelect(TacticsEditorHandler handler)
    {
        // Dropping is deferred by 0.1 seconds through DoHandlerBreak.
        Invoke("DoHandlerBreak", 0.1f);
    }

    void DoHandlerBreak()
    {
        if (_handler != null)
        {
            JQ.SetOpacity(_handler.control, 1f);
            #region Point Break
            bool getBack = false;
            // Snaps to the active point nearest where the handler was dropped.
            TacticalPoint p = TacticsEditor.GetNearActivePoint(_handler.Coord, null);
            if (_handler.point != p)
            {
                getBack = true;
                // Dropping on another point moves that point's handler to the dragged handler's
                // old point, which is read before the dragged handler is refocused, so the two
                // swap.
                p.handler.FocusPoint(_handler.point);
            }
            _handler.FocusPoint(p);
            _handler = null;
            if (getBack)
            {
                // Tactics are saved only after a swap. A drop back on its own point just snaps the
                // handler home.
                Tactics.Save();
            }
            #endregion
        }
    }
    #endregion
}
