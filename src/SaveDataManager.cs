/*
 * Keeps the player's progress in one JsonSaveData held by this singleton. Init restores it from
 * the JSON under SAVE_KEY in PlayerPrefs or builds the starting save. The properties read it, and
 * each method that changes it calls Save, which writes the whole object back. Money and energy
 * changes raise their refresh events after saving, so listeners read stored values. The day
 * records store a yyyy-MM-dd date string and compare it with today's to allow something once per
 * local day.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's progress: one JsonSaveData, read from PlayerPrefs "SaveData" at first use (or a new
/// save) and written back after every change.
/// </summary>
public class SaveDataManager : MonoSingleton<SaveDataManager>
{
    private const string SAVE_KEY = "SaveData";
    private const string DAY_FORMAT = "yyyy-MM-dd";
    private const int MAX_ENERGY = 10;
    private const int MAX_CLUB_LV = 10;

    public delegate void RefreshEventHandle();
    public event RefreshEventHandle OnMoneyRefreshEvent;
    public event RefreshEventHandle OnEneryRefreshEvent;

    private JsonSaveData _data;

    /// <summary>
    /// JsonUtility fills a fresh JsonSaveData from the stored text, so fields absent from that text
    /// keep their defaults. A new save stays only in memory until the first Save call.
    /// </summary>
    protected override void Init()
    {
        if (PlayerPrefs.HasKey(SAVE_KEY))
        {
            _data = JsonUtility.FromJson<JsonSaveData>(PlayerPrefs.GetString(SAVE_KEY));
        }
        else
        {
            _data = NewSaveData();
        }
    }

    /// <summary>
    /// The starting values: 500 money, full energy, a level 1 club with 60 score, boxer 1, four rivals and every
    /// rank award not got.
    /// </summary>
    private static JsonSaveData NewSaveData()
    {
        JsonSaveData data = new JsonSaveData();
        data.ClubName = "Rookie Club";
        data.ClubLogoIconPath = "Art/Club/Logo01";
        data.ClubColorPath = "Art/Club/Color01";
        data.ClubScore = 60;
        data.ClubLv = 1;
        data.Money = 500;
        data.Energy = MAX_ENERGY;
        data.StarBoxerInfo = new JsonBoxerInfo { BoxerId = 1 };
        data.EnemyClubInfos = new JsonEnemyClubInfo[]
        {
            new JsonEnemyClubInfo { Name = "Iron Fists", Score = 120, LogoIconPath = "Art/Club/Logo02", ColorPath = "Art/Club/Color02" },
            new JsonEnemyClubInfo { Name = "Red Hawks", Score = 80, LogoIconPath = "Art/Club/Logo03", ColorPath = "Art/Club/Color03" },
            new JsonEnemyClubInfo { Name = "Thunder Gym", Score = 40, LogoIconPath = "Art/Club/Logo04", ColorPath = "Art/Club/Color04" },
            new JsonEnemyClubInfo { Name = "Golden Gloves", Score = 10, LogoIconPath = "Art/Club/Logo05", ColorPath = "Art/Club/Color05" },
        };
        // Builds one award record per rank award content row, in the dictionary's key order, each
        // not yet got. ContentManager's table must be loaded before the first new save is built.
        data.RankScoreAwardInfos = new JsonRankScoreAwardInfo[ContentManager.Instance.DicRankScoreAwardContents.Count];
        int index = 0;
        foreach (int id in ContentManager.Instance.DicRankScoreAwardContents.Keys)
        {
            data.RankScoreAwardInfos[index++] = new JsonRankScoreAwardInfo { Id = id };
        }
        return data;
    }

    /// <summary>
    /// Serializes the whole save and flushes PlayerPrefs, so every change costs a full write.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetString(SAVE_KEY, JsonUtility.ToJson(_data));
        PlayerPrefs.Save();
    }

    public JsonSaveData JsonSaveData
    {
        get { return _data; }
    }

    #region Money and energy

    public int Money
    {
        get { return _data.Money; }
    }

    public void AddMoney(int money)
    {
        _data.Money += money;
        SaveMoney();
    }

    public void CutMoney(int money)
    {
        _data.Money -= money;
        SaveMoney();
    }

    /// <summary>
    /// Saving comes before the event, so a handler that reads Money sees the stored value. The null
    /// check skips the raise when nobody listens.
    /// </summary>
    private void SaveMoney()
    {
        Save();
        if (OnMoneyRefreshEvent != null)
        {
            OnMoneyRefreshEvent();
        }
    }

    public int Energy
    {
        get { return _data.Energy; }
    }

    public bool IsFullEnergy
    {
        get { return _data.Energy >= MAX_ENERGY; }
    }

    /// <summary>
    /// Adds energy up to the full 10.
    /// </summary>
    public void RecoveryEnergy(int energy)
    {
        // Clamped at MAX_ENERGY: with 8 energy, recovering 5 gives Math.Min(13, 10) = 10. Energy
        // already at the cap stays there.
        _data.Energy = Math.Min(_data.Energy + energy, MAX_ENERGY);
        SaveEnergy();
    }

    public void CutEnery(int energy)
    {
        _data.Energy -= energy;
        SaveEnergy();
    }

    private void SaveEnergy()
    {
        Save();
        if (OnEneryRefreshEvent != null)
        {
            OnEneryRefreshEvent();
        }
    }

    public bool IsVip
    {
        get { return _data.IsVip; }
    }

    public bool HasSuperPackageOrNoAdv
    {
        get { return _data.HasSuperPackageOrNoAdv; }
    }

    #endregion

    #region Club

    public string CurClubName
    {
        get { return _data.ClubName; }
    }

    public int CurClubLv
    {
        get { return _data.ClubLv; }
    }

    public int CurClubExp
    {
        get { return _data.ClubExp; }
    }

    /// <summary>
    /// The exp the next level needs: 100 a level.
    /// </summary>
    public int CurUpClubExp
    {
        // Grows with the level: at level 3 the next level needs 3 * 100 = 300 exp.
        get { return _data.ClubLv * 100; }
    }

    public bool IsMaxClubLv
    {
        get { return _data.ClubLv >= MAX_CLUB_LV; }
    }

    public int CurClubScore
    {
        get { return _data.ClubScore; }
    }

    public string CurClubLogoIconPath
    {
        get { return _data.ClubLogoIconPath; }
    }

    public string CurClubColorPath
    {
        get { return _data.ClubColorPath; }
    }

    public void GetClubWinAndTotalCount(out int winCount, out int totalCount)
    {
        winCount = _data.ClubWinCount;
        totalCount = _data.ClubTotalCount;
    }

    public int TotalWinCount
    {
        get { return _data.ClubWinCount; }
    }

    public JsonBoxerInfo StarBoxerInfo
    {
        get { return _data.StarBoxerInfo; }
    }

    public JsonEnemyClubInfo[] EnemyClubInfos
    {
        get { return _data.EnemyClubInfos; }
    }

    /// <summary>
    /// Picks the rival of the next match.
    /// </summary>
    public void RandomNewEnemy()
    {
        // The int overload of Random.Range excludes its upper bound, so with four rivals the index
        // is 0 to 3. ReadyDialog shows the rival at this index.
        _data.CurEnemyIndex = UnityEngine.Random.Range(0, _data.EnemyClubInfos.Length);
        Save();
    }

    /// <summary>
    /// The rivals play their own matches meanwhile: each gains 1 to 30 score.
    /// </summary>
    public void SimulateClubBattle()
    {
        foreach (JsonEnemyClubInfo enemy in _data.EnemyClubInfos)
        {
            // Range(1, 31) yields 1 to 30 because 31 is excluded. The rivals are class instances,
            // so the change lands in the saved array.
            enemy.Score += UnityEngine.Random.Range(1, 31);
        }
        Save();
    }

    public JsonRankScoreAwardInfo[] RankScoreAwardInfos
    {
        get { return _data.RankScoreAwardInfos; }
    }

    /// <summary>
    /// Marks the rank award got and grants the money and energy of its award lists.
    /// </summary>
    public void GetRankScoreAward(int id)
    {
        // Every record with the id is marked, and the flag is saved before any grant is made.
        foreach (JsonRankScoreAwardInfo info in _data.RankScoreAwardInfos)
        {
            if (info.Id == id)
            {
                info.IsGot = true;
            }
        }
        Save();
        ContentManager contentMgr = ContentManager.Instance;
        RankScoreAwardContent content = contentMgr.FindContent(id, contentMgr.DicRankScoreAwardContents);
        // Each award list grants money when its type is AWARD_MONEY and energy otherwise, clamped
        // at 10. Every grant saves and raises its own event, so an award of money and energy saves
        // three times in all.
        foreach (int awardId in content.ListAwardId)
        {
            AwardListContent award = contentMgr.FindContent(awardId, contentMgr.DicAwardListContents);
            if (award.AwardType == AwardListContent.AWARD_MONEY)
            {
                AddMoney(award.Count);
            }
            else
            {
                RecoveryEnergy(award.Count);
            }
        }
    }

    #endregion

    #region Day records

    /// <summary>
    /// DateTime.Now is local time, so the day turns at local midnight. The invariant culture keeps
    /// the text in yyyy-MM-dd whatever the device's culture, so stored and current strings compare
    /// exactly.
    /// </summary>
    private static string Today
    {
        get { return DateTime.Now.ToString(DAY_FORMAT, CultureInfo.InvariantCulture); }
    }

    public bool IsSameDayAwardDay
    {
        // True only when the stored date string equals today's; a date from an earlier day, or
        // none yet, reads false.
        get { return _data.DayAwardDate == Today; }
    }

    public void RefreshDayAwardRecordTime()
    {
        _data.DayAwardDate = Today;
        Save();
    }

    public void RefreshDayShowVipRecordTime()
    {
        _data.DayShowVipDate = Today;
        Save();
    }

    public bool IsSameDayVideoAdAwardMoney
    {
        get { return _data.VideoAdAwardMoneyDate == Today; }
    }

    public void RefreshVideoAdAwardMoneyRecordTime()
    {
        _data.VideoAdAwardMoneyDate = Today;
        Save();
    }

    /// <summary>
    /// Free gold got on the video money record's day.
    /// </summary>
    public int FreeGoldTime
    {
        get { return _data.FreeGoldTime; }
    }

    public void AddFreeGoldTime()
    {
        _data.FreeGoldTime++;
        Save();
    }

    /// <summary>
    /// Zeroes the count and stamps today on the video money record, so IsSameDayVideoAdAwardMoney
    /// turns true and the day's tally restarts.
    /// </summary>
    public void ReseFreeGoldTime()
    {
        _data.FreeGoldTime = 0;
        _data.VideoAdAwardMoneyDate = Today;
        Save();
    }

    public bool IsSameDayVideoAdAwardEnergy
    {
        get { return _data.VideoAdAwardEnergyDate == Today; }
    }

    public void RefreshVideoAdAwardEnergyRecordTime()
    {
        _data.VideoAdAwardEnergyDate = Today;
        Save();
    }

    public bool IsSameDayRewardDouble
    {
        get { return _data.RewardDoubleDate == Today; }
    }

    public int RewardDoubleTime
    {
        get { return _data.RewardDoubleTime; }
    }

    /// <summary>
    /// Zeroes RewardDoubleTime and stamps today, opening a new day's count.
    /// </summary>
    public void ResetRewardDoubleTime()
    {
        _data.RewardDoubleTime = 0;
        _data.RewardDoubleDate = Today;
        Save();
    }

    public bool IsSameAlieveDayTime
    {
        get { return _data.AlieveDate == Today; }
    }

    public int AlieveTime
    {
        get { return _data.AlieveTime; }
    }

    /// <summary>
    /// Zeroes AlieveTime and stamps today on AlieveDate, which LastAlieveDayDate reads back.
    /// </summary>
    public void ReseAlieveTime()
    {
        _data.AlieveTime = 0;
        _data.AlieveDate = Today;
        Save();
    }

    /// <summary>
    /// The revive record's date; DateTime.MinValue before the first.
    /// </summary>
    public DateTime LastAlieveDayDate
    {
        get
        {
            DateTime date;
            // Parsed with the same format and culture that Today writes, so a stored date returns
            // as midnight of that day. Text that does not parse leaves date at its default.
            DateTime.TryParseExact(_data.AlieveDate, DAY_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out date);
            return date;
        }
    }

    public bool IsSameDayCloseClubInfo
    {
        get { return _data.CloseClubInfoDate == Today; }
    }

    public void RefreshCloseClubShowInt()
    {
        _data.CloseClubInfoDate = Today;
        Save();
    }

    /// <summary>
    /// True once SetShowInterstitialOneTimePerDay ran today.
    /// </summary>
    public bool GetShowInterstitialOneTimePerDay
    {
        get { return _data.ShowInterstitialDate == Today; }
    }

    public void SetShowInterstitialOneTimePerDay()
    {
        _data.ShowInterstitialDate = Today;
        Save();
    }

    #endregion
}
