using System.Collections.Generic;

/// <summary>
/// A row of Resources/Content/RankScoreAward: the club score that unlocks it and the award lists
/// (AwardListContent ids) it grants.
/// </summary>
[System.Serializable]
public class RankScoreAwardContent
{
    public int Id;
    public int RankScore;
    public string IconPath;
    public List<int> ListAwardId;
}
