/// <summary>
/// The kinds of list item; each names its view UI/Item/&lt;name&gt;.
/// </summary>
public enum UIComType
{
    ClubRankInfoItem,
    RankAwardItem,
    RankAwardInfoItem,
}
