/// <summary>
/// The saved state of one rank award: its RankScoreAwardContent id and whether it was got.
/// </summary>
[System.Serializable]
public class JsonRankScoreAwardInfo
{
    public int Id;
    public bool IsGot;
}
