using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

/// <summary>
/// A row of a GridController: a control with a cell for each column that can be shown.
/// </summary>
public class GridRow
{
    public Dictionary<string, object> items;
    public BitControl control;
    public GridController grid;
    public int rowIndex;

    public GridRow(GridController Grid, Dictionary<string, object> Items, int RowIndex)
    {
        grid = Grid;
        items = Items;
        rowIndex = RowIndex;
        control = new BitGroup { Name = "row", Parent = grid.control, Location = new Point(0, 30 * (rowIndex + 1)) };
        control.MouseClick += Control_MouseClick;

        foreach (KeyValuePair<string, object> item in items)
        {
            if (item.Value is Texture)
            {
                this[item.Key].Image = item.Value as Texture;
            }
            else if (item.Value is Color)
            {
                this[item.Key].Color = (Color)item.Value;
            }
            else if (item.Value is string || item.Value is int)
            {
                this[item.Key].Text = item.Value.ToString();
            }
        }
    }

    /// <summary>
    /// The cell of the column name.
    /// </summary>
    public BitControl this[string name]
    {
        get { return control.FindControl(name); }
    }

    public object data
    {
        get { return items["object"]; }
    }

    public int intValue(string name)
    {
        return Convert.ToInt32(items[name]);
    }

    void Control_MouseClick(object sender, MouseEventArgs e)
    {
        if (grid.RowMouseClick != null)
        {
            grid.RowMouseClick(this, e);
        }
    }
}
