/// <summary>
/// A row of Resources/Content/AwardList: Count of money (AwardType AWARD_MONEY) or else energy.
/// </summary>
[System.Serializable]
public class AwardListContent
{
    public const int AWARD_MONEY = 0;

    public int Id;
    public string IconPath;
    public int Count;
    public int AwardType;
}
