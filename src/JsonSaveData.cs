/// <summary>
/// The player's progress, saved as JSON in PlayerPrefs "SaveData". Day records are local dates
/// written "yyyy-MM-dd", empty until first set.
/// </summary>
[System.Serializable]
public class JsonSaveData
{
    public string ClubName;
    public int ClubScore;
    public string ClubLogoIconPath;
    public string ClubColorPath;
    public int ClubLv;
    public int ClubExp;
    public int ClubWinCount;
    public int ClubTotalCount;

    public int Money;
    public int Energy;
    public bool IsVip;
    public bool HasSuperPackageOrNoAdv;

    public JsonBoxerInfo StarBoxerInfo;
    public JsonEnemyClubInfo[] EnemyClubInfos;
    public int CurEnemyIndex;
    public JsonRankScoreAwardInfo[] RankScoreAwardInfos;

    public string DayAwardDate = "";
    public string DayShowVipDate = "";
    public string VideoAdAwardMoneyDate = "";
    public int FreeGoldTime;
    public string VideoAdAwardEnergyDate = "";
    public string RewardDoubleDate = "";
    public int RewardDoubleTime;
    public string AlieveDate = "";
    public int AlieveTime;
    public string CloseClubInfoDate = "";
    public string ShowInterstitialDate = "";
}
