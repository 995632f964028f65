/*
 * Lists the user's squad in two grids: players holding a tactical point (the line-up) in grid1 and
 * the rest (the subs) in grid2. Only one grid is visible at a time, and the list buttons swap
 * between them. Sub rows can be dragged: MouseDown on a row's "select" control loads the player
 * into moveIcon, and MouseMove makes the icon follow the pointer. MouseUp over the tactics area
 * puts the sub on the nearest active tactical point and frees the player who held it. It then
 * saves the tactics, rebuilds both grids and pulses the displaced player's row among the subs.
 */
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public class Menu_Oyuncular : BaseGUIMenu
{
    public static Menu_Oyuncular current;
    public BitControl moveIcon;
    public GridController grid1, grid2;

    /// <summary>
    /// Row being dragged, kept so that MouseUp can restore the scale shrunk in Row_MouseDown.
    /// </summary>
    BitControl _selRowControl;

    protected override void OnAwake()
    {
        current = this;
        Close();
    }

    protected override void OnStart()
    {
        // A non-null moveIcon.Data means a drag is in progress; Control_MouseMove and Row_MouseUp
        // both test it.
        moveIcon.Data = null;
        moveIcon.Visible = false;

        // The grids start with opposite visibility, and OpenList_Click flips both, so exactly one
        // stays shown.
        grid1.control.Visible = true;
        grid2.control.Visible = false;

        grid1.NewRowAdded = NewRowAdded;
        grid2.NewRowAdded = NewRowAdded;
        control.MouseMove += Control_MouseMove;

        AddClick("btn_list1", OpenList_Click);
        AddClick("btn_list2", OpenList_Click);
    }

    private void OpenList_Click(object sender, MouseEventArgs e)
    {
        grid1.control.Visible = !grid1.control.Visible;
        grid2.control.Visible = !grid2.control.Visible;

        if (grid1.control.Visible)
            GetControl("text1").Text = "PLAYERS (LineUp)";
        else
            GetControl("text1").Text = "PLAYERS (Subs)";
    }

    public void LoadPlayers(GridAnim anim)
    {
        DataTable table1 = new DataTable(), table2 = new DataTable();

        foreach (var player in User.players)
        {
            var fields = new Dictionary<string, object>();
            fields["player"] = player;
            fields["num"] = player.data.per.number;
            fields["mevki"] = player.data.per.playPos[0].ToString();
            fields["foto"] = player.photo;
            fields["ad"] = player.data.per.name;
            fields["guc"] = player.data.per.quality;
            fields["mac"] = player.data.stats.matchCount;
            fields["asist"] = player.data.stats.assist;
            fields["gol"] = player.data.stats.goal;
            fields["block"] = TacticsEditor.GetPosColor(player.data.per.mainPos);

            // Players are split by whether GetTacticalPoint returns a point: those with one go to
            // the line-up, the rest to the subs.
            if (player.GetTacticalPoint() != null)
                table1.AddRow(fields);
            else
                table2.AddRow(fields);
        }

        grid1.anim = anim;
        grid2.anim = anim;
        grid1.BindTable(table1);
        grid2.BindTable(table2);
    }

    void NewRowAdded(object sender, GridRow row)
    {
        // Subs are numbered after an offset of 11, so grid2's first row shows 12. Only sub rows
        // get the drag handlers.
        int index = row.rowIndex + 1;
        if (row.grid == grid2)
        {
            index += 11;
            row["select"].MouseDown += Row_MouseDown;
            row["select"].MouseUp += Row_MouseUp;
        }

        row["num"].Text = index.ToString();
        // The Player is stored on the row control so that Row_MouseDown can reach it through the
        // select control's Parent.
        row.control.Data = row.items["player"];

        if(row.intValue("gol") > 0)
        {
            row["gol"].Color = Color.yellow;
            row["icon_gol"].Visible = true;
        }
        else
        {
            row["icon_gol"].Visible = false;
        }
    }

    void Row_MouseDown(object sender, MouseEventArgs e)
    {
        _selRowControl = (sender as BitControl).Parent;
        JQ.SetScale(_selRowControl, 0.85f);
        Player player = _selRowControl.Data as Player;
        moveIcon.Data = player;
        moveIcon.Image = player.photo;
    }

    void Control_MouseMove(object sender, Vector2 pos)
    {
        if(moveIcon.Data != null)
        {
            moveIcon.Visible = true;
            // Centres the icon horizontally and lifts it by its height plus 15. A 64 by 64 icon at
            // pointer (200, 300) is placed at (168, 221) before the conversion to screen
            // coordinates.
            pos.x -= moveIcon.Size.Width / 2f;
            pos.y -= moveIcon.Size.Height + 15f;
            Rect r = moveIcon.AbsolutePosition;
            r.position = control.Stage.ToScreenCoord(pos);
            moveIcon.AbsolutePosition = r;
        }
    }

    void Row_MouseUp(object sender, MouseEventArgs e)
    {
        // A drop counts only while a player is dragged and the pointer is over the tactics area;
        // otherwise the row is simply restored to full scale.
        if(moveIcon.Data != null && TacticsEditor.areaControl.IsControlHover)
        {
            // Takiktebir noktaya geri alma
            BitStage s = control.Stage;
            Vector2 v = s.ToScreenCoord(moveIcon.AbsolutePosition.position);
            Player p = moveIcon.Data as Player;
            TacticalPoint newPoint = TacticsEditor.GetNearActivePointAsRealCoord(v);
            Player np = newPoint.handler.player;

            // The current holder is detached from the point first, and then the dragged player is
            // focused on it.
            np.tacticsHandler.FocusPoint(null, false);
            p.tacticsHandler.FocusPoint(newPoint, false);
            p.tacticsHandler.PlayScaleAnim();
            Tactics.Save();
            // The grids are rebuilt without animation. The displaced player is then searched in
            // grid2, where LoadPlayers places players without a tactical point, and that row is
            // pulsed.
            LoadPlayers(GridAnim.none);
            foreach (GridRow row in grid2.rows)
            {
                Player op = row.items["player"] as Player;
                if (op == np)
                {
                    JQ.Scale(row.control, 0.4f, 1.2f, 1, delegate (BitControl ct) { JQ.Scale(row.control, 1f, 0.7f); });
                    break;
                }
            }
        }
        else
        {
            JQ.SetScale(_selRowControl, 1f);
        }
        // Clearing Data ends the drag, so further mouse moves no longer reposition the icon.
        moveIcon.Data = null;
        moveIcon.Visible = false;
    }
}
