/// <summary>
/// A row of Resources/Content/AwardList: Count of money or energy, as AwardType says.
/// </summary>
[System.Serializable]
public class AwardListContent
{
    public const int AWARD_MONEY = 0;
    public const int AWARD_ENERGY = 1;

    public int Id;
    public string IconPath;
    public int Count;
    public int AwardType;
}
