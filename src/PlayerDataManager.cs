/*
 * Holds per-session player state (pending popups, VIP screens, ad-reward availability, win and
 * defeat streaks, competition cost and reward) in a singleton that is created on first access and
 * kept across scene loads. Money, energy and daily record times are stored through
 * SaveDataManager, while energy regeneration runs each frame against a timestamp kept in
 * PlayerPrefs. Popup flags follow a raise-then-clear pattern: a Padding or Set method turns a flag
 * on, UI code reads the IsNeedShow property, and a Done method clears it. PlayerPrefsName gathers
 * the PlayerPrefs keys, and PlayerPrefsTools reads and writes them, storing booleans as 1 or 0 and
 * the timestamp as text.
 */
using UnityEngine;

public class PlayerDataManager : MonoBehaviour {

    public const int FreeGoldTimeInterval = 60;
    /// <summary>
    /// PlayerPrefs key for the running sign-in count used by TotalSignedSucess and RestartSignNum.
    /// </summary>
    public const string SignedNum = "SignedNum";
    /// <summary>
    /// PlayerPrefs key for the sign-in flag that DoneDayAward resets to 0.
    /// </summary>
    public const string Signed = "Signed";
    public const string LastFreeGoldRecordStamp = "LastFreeGoldDay";
    private static readonly object _lock = new object();

    private static PlayerDataManager _instance;
    /// <summary>
    /// On first access this builds a new GameObject, marks it to survive scene loads, adds this
    /// component and runs Init before returning, so callers never get an instance without its flags
    /// set.
    /// </summary>
    public static PlayerDataManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject singleton = new GameObject("(Singleton)PlayerData");
                        DontDestroyOnLoad(singleton);
                        _instance = singleton.AddComponent<PlayerDataManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    public int CompetitionWinMoney
    {
        get { return _competitionWinMoney; }
    }

    public const int _ResurgenceForMoney = 80;
    public int ResurgenceForMoney
    {
        get { return _ResurgenceForMoney; }
    }
    public const int _AddTimeForMoney = 80;
    public int AddTimeForMoney
    {
        get { return _AddTimeForMoney; }
    }

    public int CompetitionCostMoney
    {
        get { return _competitionCostMoney; }
    }

    public int CompetitionCostEnergy
    {
        get { return _competitionCostEnergy; }
    }

    public int RecoveryEnergySecond
    {
        get { return _recoveryEnergySecond; }
    }

    public bool IsNeedShowDayVip
    {
        get { return _isNeedShowDayVip; }
    }

    public bool IsNeedShowFirstCompetitionVip
    {
        get { return _isNeedShowFirstCompetitionVip; }
    }

    public bool IsNeedShowDefeatVip
    {
        get { return _isNeedShowDefeatVip; }
    }

    public bool IsNeedShowSuperPackageWhenWin
    {
        get { return _isNeedShowSuperPackageWhenWin; }
    }

    public bool IsNeedShowInterstitialWhenWin
    {
        get { return _isNeedShowInterstitialWhenWin; }
    }

    public bool HaveDayAward
    {
        get { return _haveDayAward; }
    }
    public bool HaveVideoAdAwardMoney
    {
        get { return _haveVideoAdAwardMoney; }
    }
    public bool HaveVideoAdAwardEnergy
    {
        get { return _haveVideoAdAwardEnergy; }
    }
    public bool HaveVideoAdAwardDouble
    {
        get { return _haveVideoAdAwardDouble; }
    }

    public bool HaveVideoAlieveTime
    {
        get { return _haveVideoAlieve; }
    }

    public bool IsNeedShowEvaluationDialog
    {
        get { return _isNeedShowEvaluationDialog; }
    }

    public bool ClosedFiveStarWind
    {
        get { return _closedFiveStarWind; }
    }

    bool _isOpenRecoveryEnergy; // 是否开启体力恢复逻辑
    /// <summary>
    /// Compared directly against GetCurRecoveryEnergyTime, so it must be in the same unit as
    /// UtilsTools.GetTimeNowTimeStamp.
    /// </summary>
    long _lastRecoveryEnergyTimeStamp;// 玩家上次体力恢复时间戳
    /// <summary>
    /// Updated only while recovery is running and no full point has come due yet; it holds the
    /// countdown to the next point.
    /// </summary>
    int _recoveryEnergySecond; // 体力恢复时间秒数
    bool _isNeedShowDayVip; // 是否需要显示每日VIP界面
    bool _isNeedShowFirstCompetitionVip; // 是否需要显示首次竞速界面
    bool _isNeedShowDefeatVip;// 是否显示失败VIP界面
    bool _isNeedShowSuperPackageWhenWin;// 胜利后是否显示超值礼包界面
    bool _isNeedShowInterstitialWhenWin;// 是否显示插页广告 
    bool _isNeedShowEvaluationWhenWin;// 胜利后是否需要显示评价窗口

    /// <summary>
    /// These counters live only in memory, so Init sets them back to zero on each launch.
    /// </summary>
    int _defeatNum; // 失败计数
    int _winNum;   // 胜利计数

    bool _haveDayAward;//是否有每日转盘
    public delegate void DoneGetVideoAdAwardEventHandle();
    public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardMoneyEvent;
    public DoneGetVideoAdAwardEventHandle OnDoneGetVideoAdAwardEnergyEvent;
    bool _haveVideoAdAwardMoney;
    bool _haveVideoAdAwardEnergy;
    bool _haveVideoAdAwardDouble;
    bool _haveVideoAlieve;

    int _consecutiveVictoryNum; //连胜次数
    bool _isNeedShowEvaluationDialog;
    bool _haveEvaluated;//是否点击五星弹窗中的 【Five stars】
    bool _closedFiveStarWind;//在五星评价幕中强制关闭,不获取金币

    bool ShowInterstitialOneTimePerDay;

    int _competitionWinMoney; // 竞技赢钱钱数
    int _competitionCostMoney; // 竞技花费钱钱数
    int _competitionCostEnergy; // 竞技花费体力

    /// <summary>
    /// Mirrors the count stored under SignedNum; it is reloaded from PlayerPrefs by RestartSignNum
    /// and by one branch of TotalSignedSucess.
    /// </summary>
    int _sumSignedNum;


    /// <summary>
    /// Sets every popup flag for the session. The day VIP screen is always marked as pending, and
    /// the daily wheel is available whenever SaveDataManager reports that the last award was not on
    /// the current day.
    /// </summary>
    private void Init()
    {
        _isOpenRecoveryEnergy = false;
        _isNeedShowDayVip = true;
        _isNeedShowFirstCompetitionVip = false;
        _isNeedShowDefeatVip = false;
        _isNeedShowSuperPackageWhenWin = false;
        _isNeedShowInterstitialWhenWin = false;
        _isNeedShowEvaluationDialog = false;
        _haveEvaluated = false;
        _closedFiveStarWind = false;
        CheckVideoAdAwardState();
        // 检测每日转盘
        if (!SaveDataManager.Instance.IsSameDayAwardDay)
        {
            _haveDayAward = true;
        }
        else
        {
            _haveDayAward = false;
        }

        _defeatNum = 0;
        _winNum = 0;

        // If no stamp has been saved, the PlayerPrefsTools getter returns the current time, so the
        // first run starts the recovery clock at launch.
        _lastRecoveryEnergyTimeStamp = PlayerPrefsTools.LastRecoveryEnergyTimeStamp;
    }

    void Update()
    {
        // Recovery does work only between OpenEnergyRecoveryLogic and CloseEnergyRecoveryLogic.
        if (_isOpenRecoveryEnergy)
        {
            RecoveryEnergyLogic();
        }
    }

    private void RefreshLastRecoveryEnergyTimeStamp()
    {
        _lastRecoveryEnergyTimeStamp = PlayerPrefsTools.LastRecoveryEnergyTimeStamp;
    }

    public void OpenEnergyRecoveryLogic()
    {
        _isOpenRecoveryEnergy = true;
        // Reloads the stored stamp so that time spent while recovery was closed is counted on the
        // next frame.
        RefreshLastRecoveryEnergyTimeStamp();
    }

    public void CloseEnergyRecoveryLogic()
    {
        _isOpenRecoveryEnergy = false;
    }

    // 体力恢复逻辑
    private void RecoveryEnergyLogic()
    {
        // While energy is full, the stamp is moved to the current time on every frame. The clock
        // therefore starts fresh the moment energy drops, and time spent at full energy never
        // turns into extra points.
        if (SaveDataManager.Instance.IsFullEnergy)
        {
            PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp());
            RefreshLastRecoveryEnergyTimeStamp();
            return;
        }

        // 获取时间戳
        long nowTimeStamp = UtilsTools.GetTimeNowTimeStamp();
        long timeInterval = nowTimeStamp - _lastRecoveryEnergyTimeStamp;
        // 如果满足恢复
        int recoveryCount = (int)(timeInterval / GetCurRecoveryEnergyTime());
        int recoverySurplus = (int)(timeInterval % GetCurRecoveryEnergyTime());
        if (recoveryCount > 0)
        {
            // 调用恢复体力逻辑，保存上次体力回复时间
            SaveDataManager.Instance.RecoveryEnergy(recoveryCount);
            // If these points filled the bar, the stamp is left as it is; on the next frame the
            // full-energy branch resets it to the current time.
            if (!SaveDataManager.Instance.IsFullEnergy)
            {
                PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp() - recoverySurplus);
            }
            RefreshLastRecoveryEnergyTimeStamp();
        }
        else
        {
            // Example: with an interval of 420 and a period of 600, the count is 0 and the
            // countdown becomes 180.
            _recoveryEnergySecond = GetCurRecoveryEnergyTime() - recoverySurplus;
        }
    }

    private int GetCurRecoveryEnergyTime()
    {
        // A VIP's period is half the normal one: (int)(600 * 0.5f) = 300, against 600 for everyone
        // else.
        if (SaveDataManager.Instance.IsVip)
            return (int)(10 * 60 * 0.5f);
        else
            return 10 * 60;
    }

    /// <summary>
    /// Only computes the prize and does not pay it. For a stake of 100, a non-VIP wins 300 and a
    /// VIP wins 600.
    /// </summary>
    public void CalculWinMoney(int costMoney)
    {
        if (SaveDataManager.Instance.IsVip)
        {
            _competitionWinMoney = costMoney * 3 * 2;
        }
        else
        {
            _competitionWinMoney = costMoney * 3;
        }
    }

    public void SetCompetitionCost(int costMoney, int costEnergy)
    {
        _competitionCostMoney = costMoney;
        _competitionCostEnergy = costEnergy;
    }

    /// <summary>
    /// Deducts whatever SetCompetitionCost last stored; called before any Set, it deducts zero. No
    /// balance is checked here.
    /// </summary>
    public void CutCompetitionCost()
    {
        SaveDataManager.Instance.CutMoney(_competitionCostMoney);
        SaveDataManager.Instance.CutEnery(_competitionCostEnergy);
    }

    public void DoneShowDayVip()
    {
        // Clears the flag for this session only, since Init marks it as pending again on the next
        // launch; the day is also recorded in SaveDataManager.
        _isNeedShowDayVip = false;
        SaveDataManager.Instance.RefreshDayShowVipRecordTime();
    }

    public void DoneShowFirstCompetitionVip()
    {
        _isNeedShowFirstCompetitionVip = false;
    }

    public void PaddingShowFirstCompetitionVip()
    {
        _isNeedShowFirstCompetitionVip = true;
    }

    public void PaddingShowDefeatVip()
    {
        _isNeedShowDefeatVip = true;
    }

    public void DoneShowDefeatVip()
    {
        _isNeedShowDefeatVip = false;
    }

    public void SetWinSuperPackagePopUp()
    {
        _isNeedShowSuperPackageWhenWin = true;
    }

    public void DoneSuperPackageWinPopUp()
    {
        _isNeedShowSuperPackageWhenWin = false;
    }

    public void SetWinInterstitial()
    {
        _isNeedShowInterstitialWhenWin = true;
    }

    public void DoneWinInterstitial()
    {
        _isNeedShowInterstitialWhenWin = false;
    }

    public void DoneDayAward()
    {
        Debug.Log("每日显示签到面板 刷新签到标志");
        // Resets the stored sign-in flag to 0 before the sign-in dialog opens, then clears the
        // wheel flag and records the award day.
        PlayerPrefs.SetInt(Signed, 0);

        ClockInDialog.Instance.Show();
        _haveDayAward = false;
        SaveDataManager.Instance.RefreshDayAwardRecordTime();
    }

    public void TotalSignedSucess()
    {
        // If the last recorded day was not yesterday, the in-memory count plus one is written. The
        // 0 written first is overwritten before Save, so the result is 1 only when the in-memory
        // count is 0.
        if (!IsPreSignedDay)
        {
            PlayerPrefs.SetInt(SignedNum, 0);
            _sumSignedNum++;

            PlayerPrefs.SetInt(SignedNum, _sumSignedNum);
            PlayerPrefs.Save();
        }
        else
        {
            // The last day was yesterday, so the stored count is reloaded and extended: a stored 3
            // becomes 4.
            _sumSignedNum = PlayerPrefs.GetInt(SignedNum, 0);
            _sumSignedNum++;
            Debug.Log("签到次数" + _sumSignedNum);
            PlayerPrefs.SetInt(SignedNum, _sumSignedNum);
            PlayerPrefs.Save();
        }
    }

    bool IsPreSignedDay
    {
        get
        {
            System.DateTime LastAlieveDayDate = SaveDataManager.Instance.LastAlieveDayDate;
            // AddDays(-1) handles month and year boundaries. Only year, month and day are
            // compared, in local time, so the time of day does not matter.
            System.DateTime dayNow = System.DateTime.Now.AddDays(-1);
            //判断是否为前一天
            if (LastAlieveDayDate.Year == dayNow.Year
                && LastAlieveDayDate.Month == dayNow.Month
                  && LastAlieveDayDate.Day == dayNow.Day)
            {
                return true;
            }
            return false;
        }
    }

    public void RestartSignNum()
    {
        _sumSignedNum = PlayerPrefs.GetInt(SignedNum, 0);
        // The evaluate page is opened on every call, before the count is checked.
        AlneNorAdManager.Instance.ShowGoogleEvaluatePage();
        Debug.Log("一周的签到次数" + _sumSignedNum);

        // This value is read only for the log line below.
        int preSigned = PlayerPrefs.GetInt(Signed, 0);
        Debug.Log("签到 1  未签到 0..." + preSigned);

        // Once seven or more sign-ins have been counted, both the memory and PlayerPrefs counts go
        // back to 0.
        if (_sumSignedNum >= 7)
        {
            Debug.Log("新的一周重新设置次数");
            _sumSignedNum = 0;
            PlayerPrefs.SetInt(SignedNum, 0);
            PlayerPrefs.Save();
        }


    }


    public void AddDefeatNum()
    {
        // Any defeat breaks the win streak that AddVictoryNum is building.
        ResetVictoryNum();
        _defeatNum++;
        // Because AddVictoryNum clears this counter, the defeat VIP flag is raised only after two
        // defeats with no win between them, and then counting starts again.
        if (_defeatNum >= 2)
        {
            PaddingShowDefeatVip();
            ResetDefeatNum();
        }
    }

    public int GetDefeatNum()
    {
        return _defeatNum;
    }

    public void ResetDefeatNum()
    {
        _defeatNum = 0;
    }

    public void SetSuperPackagePopUpCondition()
    {
        // Counts wins in this session only. The popup flag is raised on the 3rd, 6th, 9th, 15th
        // and 20th call, never after the 20th, and stays raised until DoneSuperPackageWinPopUp.
        _winNum++;
        switch (_winNum)
        {
            case 3:
            case 6:
            case 9:
            case 15:
            case 20:
                SetWinSuperPackagePopUp();
                break;
            default:
                break;
        }
    }

    public void EvaluationPopUp()
    {
        // Once the evaluation award has been collected, this popup is never raised again.
        if (PlayerPrefs.GetInt(PlayerPrefsName.HaveGetEvaluationAward, 0) == 1)
        {
            return;
        }
        // Uses the stored lifetime win total and raises the flag only on an exact match such as 5;
        // any other total leaves the flag unchanged rather than clearing it.
        switch (SaveDataManager.Instance.TotalWinCount)
        {
            case 5:
            case 9:
            case 15:
            case 20:
            case 25:
            case 30:
                _isNeedShowEvaluationDialog = true;
                break;
            default:
                break;
        }
    }

    public void HaveEvaluated()
    {
        _haveEvaluated = true;
    }

    public void CheckVideoAdAwardBoubleState()
    {
        // The double reward is allowed unless it has already been used three or more times today.
        // Init does not call this method, so the flag stays false until something does.
        _haveVideoAdAwardDouble = true;
        if (SaveDataManager.Instance.IsSameDayRewardDouble)
        {
            if (SaveDataManager.Instance.RewardDoubleTime >= 3)
            {
                _haveVideoAdAwardDouble = false;
            }
        }
        else
        {
            // On a new day the stored use count is reset, so the next check starts again from
            // zero.
            SaveDataManager.Instance.ResetRewardDoubleTime();
        }
    }

    /// <summary>
    /// Allows up to five uses per day, returning the answer instead of storing it. It is not a pure
    /// query, because on a new day it also resets the stored count.
    /// </summary>
    public bool CheckVideohaveAlieve()
    {
        if (SaveDataManager.Instance.IsSameAlieveDayTime)
        {
            if (SaveDataManager.Instance.AlieveTime >= 5)
            {
                return false;
            }
        }
        else
        {
            SaveDataManager.Instance.ReseAlieveTime();
        }

        return true;
    }

    public bool CheckhaveFreeGold()
    {
        // Tied to the same day check as the once-a-day video money reward, with up to three
        // free-gold uses on that day.
        if (SaveDataManager.Instance.IsSameDayVideoAdAwardMoney)
        {
            if (SaveDataManager.Instance.FreeGoldTime >= 3)
            {
                return false;
            }
        }
        else
        {
            SaveDataManager.Instance.ReseFreeGoldTime();
        }

        return true;
    }


    // 检测看广告获取奖励状态
    private void CheckVideoAdAwardState()
    {
        // The money and energy video rewards are each available once per day, judged by the day
        // SaveDataManager last recorded for each; Init calls this method.
        _haveVideoAdAwardMoney = true;
        _haveVideoAdAwardEnergy = true;
        if (SaveDataManager.Instance.IsSameDayVideoAdAwardMoney)
        {
            _haveVideoAdAwardMoney = false;
        }

        if (SaveDataManager.Instance.IsSameDayVideoAdAwardEnergy)
        {
            _haveVideoAdAwardEnergy = false;
        }
    }

    // 获取观看视频广告金币奖励
    public void GetVideoAwardMoney()
    {
        // Grants 200 coins and shows a tip. It does not check HaveVideoAdAwardMoney itself, and it
        // closes the reward for the day afterwards.
        SaveDataManager.Instance.AddMoney(200);
        TipsDialog.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, 200, null);
        DoneGetVideoAdAwardMoney();
    }

    // 获取观看视频广告体力奖励
    public void GetVideoAwardEnergy()
    {
        // Grants energy through the same RecoveryEnergy call used by timed regeneration, adding 3
        // points.
        SaveDataManager.Instance.RecoveryEnergy(3);
        TipsDialog.Instance.ShowGetItemTips(UtilsTools.EnergyIconPath, UtilsTools.ItemEnergyName, 3, null);
        DoneGetVideoAdAwardEnergy();
    }

    // 获取观看视频广告金币奖励流程结束
    private void DoneGetVideoAdAwardMoney()
    {
        _haveVideoAdAwardMoney = false;
        SaveDataManager.Instance.RefreshVideoAdAwardMoneyRecordTime();
    }

    private void DoneGetVideoAdAwardEnergy()
    {
        _haveVideoAdAwardEnergy = false;
        SaveDataManager.Instance.RefreshVideoAdAwardEnergyRecordTime();
    }

    public void CheckFirstPopUpEvaluationDialog()
    {
        EvaluationPopUp();
    }

    public void AddVictoryNum()
    {
        ResetDefeatNum();
        // The defeat count is cleared first. Win streaks start counting only after the first
        // evaluation popup has been shown, a flag that is kept in PlayerPrefs.
        if (!PlayerPrefsTools.HaveShowFirstEvaluationPopUp)
        {
            return;
        }

        _consecutiveVictoryNum++;
        // A third consecutive win raises the evaluation flag and starts the streak again; a defeat
        // in between resets the streak through AddDefeatNum.
        if (_consecutiveVictoryNum >= 3)
        {
            PaddingShowEvaluation();
            ResetVictoryNum();
        }
    }

    public void ResetVictoryNum()
    {
        _consecutiveVictoryNum = 0;
    }

    public void PaddingShowEvaluation()
    {
        _isNeedShowEvaluationDialog = true;
    }

    public void DoneShowEvaluation()
    {
        _isNeedShowEvaluationDialog = false;
    }

    public void DoneCloseFiveStarWind()
    {
        // Stays true for the rest of the session, because only Init clears it.
        _closedFiveStarWind = true;
    }
}

/// <summary>
/// Holds the PlayerPrefs key strings; renaming a value leaves data saved under the old key unread.
/// </summary>
public class PlayerPrefsName
{
    public const string SoundSwitch = "SoundSwitch"; // 音效开关
    public const string MusicSwitch = "MusicSwitch"; // 音乐开关
    public const string IsFirstIn = "IsFirstIn"; // 是否为第一次进游戏
    public const string IsCompleteGuide = "IsCompleteGuide"; // 是否完成新手引导

    public const string LastRecoveryEnergyTime = "LastRecoveryEnergyTime"; // 上次体力恢复时间戳

    public const string OpenedFirstCompetition = "OpenedFirstCompetition"; // 打开过首次竞速提示，开启过第一次竞速关卡
    public const string HaveGetEvaluationAward = "HaveGetEvaluationAward"; // 已经获取过五星竞速奖励

    public const string HaveShowFirstEvaluationPopUp = "HaveShowFirstEvaluationPopUp"; // 已经显示过三星评分界面
}

/// <summary>
/// Wraps PlayerPrefs in typed accessors. Booleans are stored as 1 or 0, and every setter calls Save
/// right away.
/// </summary>
public class PlayerPrefsTools
{
    public delegate void OnChangeSoundSwitchEventHandle();
    public static event OnChangeSoundSwitchEventHandle ChangeSoundSwitchEvent;

    public delegate void OnChangeMusicSwitchEventHandle();
    public static event OnChangeMusicSwitchEventHandle ChangeMusicSwitchEvent;

    public static bool SoundSwitchIsOn
    {
        get
        {
            // Sound, music and IsFirstIn default to 1 (on) when never saved, while the other flags
            // default to 0.
            if (PlayerPrefs.GetInt(PlayerPrefsName.SoundSwitch, 1) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static bool MusicSwitchIsOn
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.MusicSwitch, 1) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetSoundSwitch(bool isOn)
    {
        if (isOn)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.SoundSwitch, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.SoundSwitch, 0);
        }

        // Listeners are notified after the new value has been written, so a handler that reads
        // SoundSwitchIsOn sees the new state.
        if (ChangeSoundSwitchEvent != null)
        {
            ChangeSoundSwitchEvent();
        }

        PlayerPrefs.Save();
    }

    public static void SetMusicSwitch(bool isOn)
    {
        if (isOn)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.MusicSwitch, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.MusicSwitch, 0);
        }

        if (ChangeMusicSwitchEvent != null)
        {
            ChangeMusicSwitchEvent();
        }

        PlayerPrefs.Save();
    }

    // 是否为第一次进游戏
    public static bool IsFirstIn
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.IsFirstIn, 1) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetIsFirstIn(bool isFirstIn)
    {
        if (isFirstIn)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.IsFirstIn, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.IsFirstIn, 0);
        }
        PlayerPrefs.Save();
    }

    // 是否完成新手引导
    public static bool IsCompleteGuide
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.IsCompleteGuide, 0) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetIsCompleteGuide(bool isComplete)
    {
        if (isComplete)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.IsCompleteGuide, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.IsCompleteGuide, 0);
        }
        PlayerPrefs.Save();
    }

    // 获取上次体力恢复时间戳
    public static long LastRecoveryEnergyTimeStamp
    {
        get
        {
            // Stored as a string and parsed as a 64-bit integer; a stored value that is not
            // numeric makes Int64.Parse throw a FormatException.
            string lastTimeStr = PlayerPrefs.GetString(PlayerPrefsName.LastRecoveryEnergyTime, UtilsTools.GetTimeNowTimeStamp().ToString());
            return System.Int64.Parse(lastTimeStr);
        }
    }

    public static void SetLastRecoveryEnergyTimeStamp(long timeStamp)
    {
        PlayerPrefs.SetString(PlayerPrefsName.LastRecoveryEnergyTime, timeStamp.ToString());
        PlayerPrefs.Save();
    }

    // 打开过首次竞速提示，开启过第一次竞速关卡
    public static bool OpenedFirstCompetition
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.OpenedFirstCompetition, 0) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetOpenedFirstCompetition(bool isFinish)
    {
        if (isFinish)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.OpenedFirstCompetition, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.OpenedFirstCompetition, 0);
        }
        PlayerPrefs.Save();
    }

    // 已经获取过五星竞速奖励
    public static bool HaveGetEvaluationAward
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.HaveGetEvaluationAward, 0) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetHaveGetEvaluationAward(bool haveGet)
    {
        if (haveGet)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.HaveGetEvaluationAward, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.HaveGetEvaluationAward, 0);
        }
        PlayerPrefs.Save();
    }

    // 已经显示过三星评分界面
    public static bool HaveShowFirstEvaluationPopUp
    {
        get
        {
            if (PlayerPrefs.GetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 0) == 1)
            {
                return true;
            }
            return false;
        }
    }

    public static void SetHaveShowFirstEvaluationPopUp(bool haveShow)
    {
        if (haveShow)
        {
            PlayerPrefs.SetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlayerPrefsName.HaveShowFirstEvaluationPopUp, 0);
        }

        PlayerPrefs.Save();
    }
}
