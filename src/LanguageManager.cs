/*
 * Loads the English text table on the first use of Instance and looks texts up by numeric id. Load
 * splits on newlines, drops a trailing carriage return, and keeps only lines with exactly one tab,
 * so a text containing a tab is skipped and a non-numeric id throws. GetValue throws on an unknown
 * id, and GetValueToFormat passes its text to string.Format.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts by id, read from Resources/Language/English, one "id&lt;TAB&gt;text" a line.
/// </summary>
public class LanguageManager
{
    private static LanguageManager _instance;
    private Dictionary<int, string> _texts = new Dictionary<int, string>();

    public static LanguageManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LanguageManager();
                _instance.Load(Resources.Load<TextAsset>("Language/English").text);
            }
            return _instance;
        }
    }

    private void Load(string table)
    {
        foreach (string line in table.Split('\n'))
        {
            string[] parts = line.TrimEnd('\r').Split('\t');
            if (parts.Length == 2)
            {
                _texts[int.Parse(parts[0])] = parts[1];
            }
        }
    }

    public string GetValue(int id)
    {
        return _texts[id];
    }

    public string GetValueToFormat(int id, params string[] args)
    {
        return string.Format(GetValue(id), args);
    }
}
