using System.Collections.Generic;

/// <summary>
/// One row of a config table: the cells of the row by column name, as DataManager read them.
/// </summary>
public class BaseData
{
    protected Dictionary<string, string> item;

    public BaseData()
    { }

    public virtual void initData(Dictionary<string, string> item)
    {
        this.item = item;
    }

    /// <summary>
    /// A column the table does not have, or an empty cell, reads as 0.
    /// </summary>
    protected int ReadInt(string col)
    {
        string value;
        return item.TryGetValue(col, out value) && value != string.Empty ? int.Parse(value) : 0;
    }

    protected string ReadString(string col)
    {
        string value;
        return item.TryGetValue(col, out value) ? value : string.Empty;
    }

    /// <summary>
    /// The key DataManager files the row under; the "id" column unless a table says otherwise.
    /// </summary>
    public virtual int getId()
    {
        return ReadInt("id");
    }
}
