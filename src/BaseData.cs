using System.Collections.Generic;

/// <summary>
/// One row of a config table: the cells of the row by column name, as DataManager read them.
/// </summary>
public class BaseData
{
    Dictionary<string, string> item;

    public virtual void initData(Dictionary<string, string> item)
    {
        this.item = item;
    }

    /// <summary>
    /// A cell the row does not have reads as 0.
    /// </summary>
    protected int ReadInt(string col)
    {
        string value;
        return item.TryGetValue(col, out value) ? int.Parse(value) : 0;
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
