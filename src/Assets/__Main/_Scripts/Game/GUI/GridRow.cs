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
        control.Location = new Point(0, 30 * (rowIndex + 1));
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
