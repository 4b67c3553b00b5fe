/*
 * Loads three fixed tables once, on the first read of Instance, and serves their rows by id.
 * LoadTable parses each JSON TextAsset with JsonUtility into a Rows array and keys every row by
 * its Id; a later row with the same id replaces an earlier one. FindContent only indexes the
 * dictionary it is given, so an unknown id throws KeyNotFoundException.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The fixed tables, read from Resources/Content/*.json (an object holding the rows), by row id.
/// </summary>
public class ContentManager
{
    private static ContentManager _instance;

    public static ContentManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ContentManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// A table file: its rows in one array field, as JsonUtility reads it.
    /// </summary>
    [System.Serializable]
    private class ContentTable<T>
    {
        /// <summary>
        /// Must stay public and named Rows for JsonUtility to fill it from the file's "Rows" key.
        /// </summary>
        public T[] Rows;
    }

    private Dictionary<int, BoxerContent> _dicBoxerContents;
    private Dictionary<int, AwardListContent> _dicAwardListContents;
    private Dictionary<int, RankScoreAwardContent> _dicRankScoreAwardContents;

    public Dictionary<int, BoxerContent> DicBoxerContents
    {
        get { return _dicBoxerContents; }
    }

    public Dictionary<int, AwardListContent> DicAwardListContents
    {
        get { return _dicAwardListContents; }
    }

    public Dictionary<int, RankScoreAwardContent> DicRankScoreAwardContents
    {
        get { return _dicRankScoreAwardContents; }
    }

    private ContentManager()
    {
        _dicBoxerContents = LoadTable<BoxerContent>("Content/Boxer", content => content.Id);
        _dicAwardListContents = LoadTable<AwardListContent>("Content/AwardList", content => content.Id);
        _dicRankScoreAwardContents = LoadTable<RankScoreAwardContent>("Content/RankScoreAward", content => content.Id);
    }

    private static Dictionary<int, T> LoadTable<T>(string path, System.Func<T, int> getId)
    {
        Dictionary<int, T> dic = new Dictionary<int, T>();
        // A missing resource makes Resources.Load return null and this line throw, failing the
        // whole Instance read.
        foreach (T row in JsonUtility.FromJson<ContentTable<T>>(Resources.Load<TextAsset>(path).text).Rows)
        {
            dic[getId(row)] = row;
        }
        return dic;
    }

    public T FindContent<T>(int id, Dictionary<int, T> dic)
    {
        return dic[id];
    }
}
