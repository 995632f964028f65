/*
 * A list of rows, each a dictionary from column name to value, that GridController.BindTable turns
 * into grid rows.
 */
using System.Collections.Generic;

public class DataTable
{
    public List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();

    public Dictionary<string, object> NewRow()
    {
        Dictionary<string, object> row = new Dictionary<string, object>();
        // Added before returning, so the caller fills the row in place.
        rows.Add(row);
        return row;
    }

    public void AddRow(Dictionary<string, object> row)
    {
        rows.Add(row);
    }

    public void AddKeyRow(string key, string text)
    {
        Dictionary<string, object> row = NewRow();
        row["key"] = key;
        row["text"] = text;
    }
}
