/*
 * Turns one dictionary of values into a row of a GridController. The row is a group under the
 * grid's control, and each displayable value becomes a cell named after its key. A click on the
 * row goes on to the grid's RowMouseClick, with the row as sender. Values that get no cell stay
 * reachable through items, data and intValue.
 */
using System;
using System.Collections.Generic;
using Bitverse.Unity.Gui;
using UnityEngine;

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
        control = new BitGroup();
        control.Name = "row";
        control.Parent = grid.control;
        // Rows stack 30 units apart and start one step down: rowIndex 0 sits at y 30, rowIndex 2
        // at y 90.
        control.Location = new Point(0, 30 * (rowIndex + 1));
        control.MouseClick += Control_MouseClick;

        // one cell a shown column; other objects stay in items only
        foreach (KeyValuePair<string, object> item in items)
        {
            BitControl cell = new BitGroup();
            cell.Name = item.Key;
            if (item.Value is Texture)
            {
                cell.Image = item.Value as Texture;
            }
            else if (item.Value is Color)
            {
                cell.Color = (Color)item.Value;
            }
            else if (item.Value is string || item.Value is int)
            {
                cell.Text = item.Value.ToString();
            }
            else
            {
                // Any other type gets no cell: the parent is set only after this check, so a
                // skipped cell never enters the tree.
                continue;
            }
            cell.Parent = control;
        }
    }

    public BitControl this[string name]
    {
        get { return control.FindControl(name); }
    }

    public object data
    {
        // Throws KeyNotFoundException for a row built without an "object" entry.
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
