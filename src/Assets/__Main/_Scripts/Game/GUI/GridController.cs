/*
 * Shows a DataTable as rows of controls under one grid control; BindTable replaces all rows, can
 * slide each in, and reports each new row.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

public delegate void GridRowEvent(object sender, GridRow row);

[Serializable]
public class GridController
{
    public BitControl control;
    public GridRowEvent NewRowAdded;
    public MouseEventHandler RowMouseClick;
    public GridAnim anim;
    public List<GridRow> rows = new List<GridRow>();

    // the header's text
    public string columnText
    {
        get { return control.FindControl("header").Text; }
        set { control.FindControl("header").Text = value; }
    }

    public void BindTable(DataTable table)
    {
        foreach (GridRow old in rows)
        {
            old.control.Parent = null;
        }
        rows.Clear();

        foreach (Dictionary<string, object> items in table.rows)
        {
            // rows.Count before the add gives each row its index from 0.
            GridRow row = new GridRow(this, items, rows.Count);
            rows.Add(row);
            if (anim == GridAnim.startTopRight)
            {
                Point to = row.control.Location;
                // Starts 300 right and 300 up, about 424 pixels, which at 600 a second takes about
                // 0.7 seconds.
                JQ.Move(row.control, new Vector2(to.X + 300, to.Y - 300), new Vector2(to.X, to.Y), 600);
            }
            if (NewRowAdded != null)
            {
                NewRowAdded(this, row);
            }
        }
    }
}
