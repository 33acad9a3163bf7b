using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Reads the config tables under Resources/Data on first use: one tab-separated file a data class
/// (named after the class, header row = column names), and the key/value text tables (language,
/// vars, errorCode, fightLog, freeType).
/// </summary>
public class DataManager
{
    public static readonly DataManager Instance = new DataManager();

    private Dictionary<Type, Dictionary<int, BaseData>> tables = new Dictionary<Type, Dictionary<int, BaseData>>();
    private Dictionary<string, Dictionary<string, string>> texts = new Dictionary<string, Dictionary<string, string>>();

    private static string[] ReadLines(string name)
    {
        return File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Data", name + ".txt"));
    }

    /// <summary>
    /// Every row of T's table by id, in file order.
    /// </summary>
    public Dictionary<int, BaseData> GetAllData<T>() where T : BaseData, new()
    {
        Dictionary<int, BaseData> table;
        if (!tables.TryGetValue(typeof(T), out table))
        {
            table = new Dictionary<int, BaseData>();
            string[] lines = ReadLines(typeof(T).Name);
            string[] cols = lines[0].Split('\t');
            for (int i = 1; i < lines.Length; i++)
            {
                string[] cells = lines[i].Split('\t');
                Dictionary<string, string> row = new Dictionary<string, string>();
                for (int c = 0; c < cells.Length; c++)
                {
                    row[cols[c]] = cells[c];
                }
                BaseData data = new T();
                data.initData(row);
                table[data.getId()] = data;
            }
            tables[typeof(T)] = table;
        }
        return table;
    }

    /// <summary>
    /// The row with this id, or null when the table has none.
    /// </summary>
    public T GetData<T>(int id) where T : BaseData, new()
    {
        BaseData data;
        GetAllData<T>().TryGetValue(id, out data);
        return data as T;
    }

    /// <summary>
    /// The text under key in a key&lt;TAB&gt;text table (a written \n is a line break), or null
    /// when the key is not there.
    /// </summary>
    public string GetText(string table, string key)
    {
        Dictionary<string, string> map;
        if (!texts.TryGetValue(table, out map))
        {
            map = new Dictionary<string, string>();
            foreach (string line in ReadLines(table))
            {
                int tab = line.IndexOf('\t');
                map[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
            }
            texts[table] = map;
        }
        string text;
        return map.TryGetValue(key, out text) ? text : null;
    }

    /// <summary>
    /// "@Key" -> its text in the language table; an unknown key comes back as it is.
    /// </summary>
    public string parseLanSymbol(string key)
    {
        return GetText("language", key) ?? key;
    }

    public string getVar(string key)
    {
        return GetText("vars", key) ?? key;
    }

    public string getErrorCode(int code)
    {
        return GetText("errorCode", code.ToString()) ?? code.ToString();
    }
}
