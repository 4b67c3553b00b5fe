using System.Collections.Generic;

/// <summary>
/// One row of the club ranking: the player's club or a rival club.
/// </summary>
public class ClubRankInfoItemData
{
    public string Name;
    public int Score;
    public string LogoIconPath;
    public string ColorPath;

    public ClubRankInfoItemData(JsonSaveData saveData)
    {
        Name = saveData.ClubName;
        Score = saveData.ClubScore;
        LogoIconPath = saveData.ClubLogoIconPath;
        ColorPath = saveData.ClubColorPath;
    }

    public ClubRankInfoItemData(JsonEnemyClubInfo enemyClubInfo)
    {
        Name = enemyClubInfo.Name;
        Score = enemyClubInfo.Score;
        LogoIconPath = enemyClubInfo.LogoIconPath;
        ColorPath = enemyClubInfo.ColorPath;
    }

    /// <summary>
    /// Higher score first.
    /// </summary>
    public class ScoreCompare : IComparer<ClubRankInfoItemData>
    {
        public int Compare(ClubRankInfoItemData x, ClubRankInfoItemData y)
        {
            return y.Score.CompareTo(x.Score);
        }
    }
}
