using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The fixed tables, read from Resources/Content/*.json (top-level arrays), by row id.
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

    public Dictionary<int, BoxerContent> DicBoxerContents { get; private set; }
    public Dictionary<int, AwardListContent> DicAwardListContents { get; private set; }
    public Dictionary<int, RankScoreAwardContent> DicRankScoreAwardContents { get; private set; }

    private ContentManager()
    {
        DicBoxerContents = LoadTable<BoxerContent>("Content/Boxer").ToDictionary(c => c.Id);
        DicAwardListContents = LoadTable<AwardListContent>("Content/AwardList").ToDictionary(c => c.Id);
        DicRankScoreAwardContents = LoadTable<RankScoreAwardContent>("Content/RankScoreAward").ToDictionary(c => c.Id);
    }

    private static T[] LoadTable<T>(string path)
    {
        return JsonUtility.FromJson<T[]>(Resources.Load<TextAsset>(path).text);
    }

    public T FindContent<T>(int id, Dictionary<int, T> dic)
    {
        return dic[id];
    }
}
