/*
 * Tests the player-data rules kept by PlayerDataManager on top of the save: purchase and
 * confirmation hints, the five-star reward, energy refill over time, match cost and winnings,
 * pop-up flags for VIP, super package and evaluation, daily limits and the check-in count. Several
 * tests set PlayerPrefs or save fields before StartGame so the game reads them while starting, and
 * others change them afterwards to drive a single method. Dates are compared as yyyy-MM-dd
 * strings, and Yesterday stands for a record from an earlier day.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerDataTests : GameTest
{
    /// <summary>
    /// Path of the label that shows either the time to the next energy point or "Full".
    /// </summary>
    private const string Recovery = "Top/EnergyInfo/TxtRecoveryTime";
    private static readonly string Yesterday = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
    private static MainMenuDialog Menu => MainMenuDialog.Instance;
    private static SaveDataManager Save => SaveDataManager.Instance;
    private static PlayerDataManager Data => PlayerDataManager.Instance;

    /// <summary>
    /// Puts the last energy recovery stamp the given number of seconds before now, so the next
    /// refill sees that much time as elapsed.
    /// </summary>
    private static void SetStampBack(int seconds) =>
        PlayerPrefs.SetString("LastRecoveryEnergyTime", (MainMenuDialog.GetTimeNowTimeStamp() - seconds).ToString());

    /// <summary>The main menu scene loads again, as after a match.</summary>
    private static void ReloadMenu()
    {
        // Hidden first, so the assertion shows that loading the scene showed the menu again.
        Menu.Hide();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Assert.True(Menu.IsVisble);
    }

    [Fact]
    public void HintConfirmAndOffersOpenAndClose()
    {
        StartGame();
        BuyTipDiaLog b = BuyTipDiaLog.Instance;
        TipsDialog.Instance.BuyMoneyTips();
        // The coin hint and the energy hint open the same dialog.
        Assert.Equal("Not enough coins or energy. Win matches to earn more!", TextOf(b, "_buyTipTxt"));
        Assert.True(Click(b, "BtnClose"));
        Assert.False(b.IsVisble);
        TipsDialog.Instance.BuyEnergyTips();
        Assert.True(b.IsVisble);

        MakeSureDialog m = MakeSureDialog.Instance;
        string got = "";
        // The yes and no callbacks are optional: a null callback still closes the dialog. Only the
        // first No and the Yes with a callback add text, which gives "noyes".
        m.SetMakeSureText("Leave?", () => got += "yes", () => got += "no");
        Assert.Equal("Leave?", TextOf(m, "Window/Content/TxtDes"));
        Assert.True(Click(m, "Window/Content/BtnNo"));
        Assert.False(m.IsVisble);
        m.SetMakeSureText("Leave?", () => got += "yes", null);
        Assert.True(Click(m, "Window/Content/BtnYes"));
        m.SetMakeSureText("Leave?", null, null);
        Assert.True(Click(m, "Window/Content/BtnNo"));
        Assert.False(m.IsVisble);
        Assert.Equal("noyes", got);
        // A yes callback that opens a new confirmation leaves the dialog visible with the new
        // text, so the click's own closing does not override it.
        m.SetMakeSureText("Leave?", () => m.SetMakeSureText("Sure?", null, null), null);
        Assert.True(Click(m, "Window/Content/BtnYes"));
        Assert.True(m.IsVisble);
        Assert.Equal("Sure?", TextOf(m, "Window/Content/TxtDes"));

        Assert.True(Click(Menu, "NoAdv/BtnNoAdv"));
        SuperPackageOrAdvDialog s = SuperPackageOrAdvDialog.Instance;
        Assert.True(IsActive(s, "NoAdv"));
        Assert.False(IsActive(s, "SuperPackage"));
        // These dialogs all close through a child named BtnClose.
        foreach (BaseDialog d in new BaseDialog[] { s, VipDialog.Instance, ZombieDialog.Instance })
        {
            d.Show();
            Assert.True(Click(d, "BtnClose"));
            Assert.False(d.IsVisble);
        }
    }

    [Fact]
    public void FiveStarWindowPaysOnceThroughTheEvaluationDialog()
    {
        StartGame();
        EvaluationDialog ev = EvaluationDialog.Instance;
        Assert.Equal("1000", TextOf(Menu, "FiveStarWind/BtnFiveStar/TxtAward"));
        Assert.True(Click(Menu, "FiveStarWind/BtnFiveStar"));
        Assert.True(ev.IsVisble);
        Assert.True(Click(ev, "Content/BtnFiveStar"));
        // The award shown on the menu, 1000, is paid once: 500 plus 1000 is 1500. The window stays
        // hidden after a reload.
        Assert.Equal(1500, Save.Money);
        Assert.False(ev.IsVisble);
        Assert.False(IsActive(Menu, "FiveStarWind"));
        ReloadMenu();
        Assert.False(IsActive(Menu, "FiveStarWind"));
    }

    [Fact]
    public void FiveStarWindowStaysHiddenOnceClosedAndNoAdsOnceBought()
    {
        StartGame();
        Assert.True(Click(Menu, "FiveStarWind/BtnClose"));
        Assert.False(IsActive(Menu, "FiveStarWind"));
        // With the no-ads or super package flag set, a reload hides both the five-star window and
        // the no-ads button.
        Save.JsonSaveData.HasSuperPackageOrNoAdv = true;
        ReloadMenu();
        Assert.False(IsActive(Menu, "FiveStarWind"));
        Assert.False(IsActive(Menu, "NoAdv"));
    }

    [Fact]
    public void EnergyRefillsFromTheSavedStampAndCountsDown()
    {
        // Seven energy and a stamp 650 s old give one point and about 550 s to go, which fits one
        // point per 600 s. The label shows 550 s as 09:10.
        Save.CutEnery(3);
        SetStampBack(650);
        StartGame();
        Tick(0.2f);
        Assert.Equal(8, Save.Energy);
        Assert.Equal("8/10", TextOf(Menu, "Top/EnergyInfo/TxtEnergyCount"));
        int left = Data.RecoveryEnergySecond;
        Assert.InRange(left, 548, 550);
        Assert.Equal("Next in 09:" + (left - 540).ToString("00"), TextOf(Menu, Recovery));
    }

    [Fact]
    public void MemberRefillsTwiceAsFastOnlyWhileTheMenuIsShown()
    {
        // For a member, 650 s give two points and about 250 s to go, which fits 300 s per point.
        // Refilling is held while the menu is hidden and resumes when it is shown again.
        Save.JsonSaveData.IsVip = true;
        Save.CutEnery(3);
        SetStampBack(650);
        StartGame();
        Tick(0.2f);
        Assert.Equal(9, Save.Energy);
        Assert.InRange(Data.RecoveryEnergySecond, 248, 250);
        Menu.Hide();
        SetStampBack(700);
        Tick(0.2f);
        Assert.Equal(9, Save.Energy);
        Menu.Show();
        Tick(0.2f);
        Assert.Equal(10, Save.Energy);
        Assert.Equal("Full", TextOf(Menu, Recovery));
    }

    [Fact]
    public void CompetitionCostIsCutAndWinningsTripleItDoubledForMembers()
    {
        StartGame();
        // A cost of 50 money and 2 energy leaves 450 and 8. Winnings are three times the stake
        // (150), and six times it (300) for a member.
        Data.SetCompetitionCost(50, 2);
        Data.CutCompetitionCost();
        Assert.Equal(450, Save.Money);
        Assert.Equal(8, Save.Energy);
        Data.CalculWinMoney(50);
        Assert.Equal(150, Data.CompetitionWinMoney);
        Save.JsonSaveData.IsVip = true;
        Data.CalculWinMoney(50);
        Assert.Equal(300, Data.CompetitionWinMoney);
    }

    [Fact]
    public void VipAndSuperPackageFlagsFollowTheDayWinsAndDefeats()
    {
        StartGame();
        Assert.True(Data.IsNeedShowDayVip);
        Data.DoneShowDayVip();
        Assert.False(Data.IsNeedShowDayVip);
        Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), Save.JsonSaveData.DayShowVipDate);

        // After defeat, win, defeat the defeat flag is still off; one more defeat turns it on.
        Data.AddDefeatNum();
        Data.AddVictoryNum();
        Data.AddDefeatNum();
        Assert.False(Data.IsNeedShowDefeatVip);
        Data.AddDefeatNum();
        Assert.True(Data.IsNeedShowDefeatVip);

        var wins = new List<int>();
        // Over 25 wins, each checked and then cleared, the super package flag comes up only on
        // wins 3, 6, 9, 15 and 20.
        for (int i = 1; i <= 25; i++)
        {
            Data.SetSuperPackagePopUpCondition();
            if (Data.IsNeedShowSuperPackageWhenWin) wins.Add(i);
            Data.DoneSuperPackageWinPopUp();
        }
        Assert.Equal(new[] { 3, 6, 9, 15, 20 }, wins);
    }

    [Fact]
    public void EvaluationShowsOnSavedWinsAndThreeWinStreaks()
    {
        StartGame();
        // The saved-win check raises the flag at five club wins but not at six.
        Save.JsonSaveData.ClubWinCount = 6;
        Data.EvaluationPopUp();
        Assert.False(Data.IsNeedShowEvaluationDialog);
        Save.JsonSaveData.ClubWinCount = 5;
        Data.CheckFirstPopUpEvaluationDialog();
        Assert.True(Data.IsNeedShowEvaluationDialog);
        Data.DoneShowEvaluation();

        // Win streaks raise the flag only once the first pop-up is marked shown. A defeat restarts
        // the streak, so the flag comes on with the third win after it.
        for (int i = 0; i < 3; i++) Data.AddVictoryNum();
        Assert.False(Data.IsNeedShowEvaluationDialog);
        PlayerPrefsTools.SetHaveShowFirstEvaluationPopUp(true);
        Data.AddVictoryNum();
        Data.AddVictoryNum();
        Data.AddDefeatNum();
        Data.AddVictoryNum();
        Data.AddVictoryNum();
        Assert.False(Data.IsNeedShowEvaluationDialog);
        Data.AddVictoryNum();
        Assert.True(Data.IsNeedShowEvaluationDialog);

        Data.DoneShowEvaluation();
        // Once the evaluation award is marked as collected, the pop-up no longer comes up.
        PlayerPrefsTools.SetHaveGetEvaluationAward(true);
        Data.EvaluationPopUp();
        Assert.False(Data.IsNeedShowEvaluationDialog);
    }

    [Fact]
    public void DailyLimitsStopAtTheirCountAndResetOnANewDay()
    {
        StartGame();
        JsonSaveData d = Save.JsonSaveData;
        Limit(() => { Data.CheckVideoAdAwardBoubleState(); return Data.HaveVideoAdAwardDouble; },
            n => d.RewardDoubleTime = n, s => d.RewardDoubleDate = s, () => d.RewardDoubleTime, 3);
        Limit(Data.CheckVideohaveAlieve, n => d.AlieveTime = n, s => d.AlieveDate = s, () => d.AlieveTime, 5);
        // This limit's count is paired with VideoAdAwardMoneyDate.
        Limit(Data.CheckhaveFreeGold, n => d.FreeGoldTime = n, s => d.VideoAdAwardMoneyDate = s, () => d.FreeGoldTime, 3);
    }

    /// <summary>
    /// Checks one daily limit. A count one below the maximum dated yesterday is allowed and resets
    /// the count to 0. The same count today is still allowed. Reaching the maximum blocks it.
    /// </summary>
    private static void Limit(Func<bool> allowed, Action<int> count, Action<string> date, Func<int> read, int max)
    {
        count(max - 1);
        date(Yesterday);
        Assert.True(allowed());
        Assert.Equal(0, read());
        count(max - 1);
        Assert.True(allowed());
        count(max);
        Assert.False(allowed());
    }

    [Fact]
    public void VideoAwardsGiveMoneyOrEnergy()
    {
        StartGame();
        Save.CutEnery(5);
        Data.GetVideoAwardMoney();
        // The money video adds 200, from 500 to 700, and can then no longer be used.
        Assert.Equal(700, Save.Money);
        Assert.False(Data.HaveVideoAdAwardMoney);
        Data.GetVideoAwardEnergy();
        // The energy video adds 3, from 5 to 8, leaves money alone and shows the amount in the
        // tips dialog.
        Assert.Equal(8, Save.Energy);
        Assert.Equal(700, Save.Money);
        Assert.Equal("Energy", TextOf(TipsDialog.Instance, "Content/TxtName"));
        Assert.Equal("3", TextOf(TipsDialog.Instance, "Content/TxtCount"));
        Assert.False(Data.HaveVideoAdAwardEnergy);
        Assert.True(Save.IsSameDayVideoAdAwardEnergy);
    }

    [Fact]
    public void SignCountContinuesTheSavedCountOnlyAfterYesterdaysRecord()
    {
        // The count read at start is 2. Changing it to 5 afterwards gives 3, not 6, while the
        // record is from today. With a record from yesterday, the stored 5 goes on to 6.
        PlayerPrefs.SetInt("SignedNum", 2);
        StartGame();
        PlayerPrefs.SetInt("SignedNum", 5);
        Data.TotalSignedSucess();
        Assert.Equal(3, PlayerPrefs.GetInt("SignedNum"));
        Save.JsonSaveData.AlieveDate = Yesterday;
        PlayerPrefs.SetInt("SignedNum", 5);
        Data.TotalSignedSucess();
        Assert.Equal(6, PlayerPrefs.GetInt("SignedNum"));
    }

    [Fact]
    public void CheckInAfterAFullWeekStartsAgainAtDayOne()
    {
        // A full week of seven signed days shows day one's button again. Signing through the video
        // button sets the count to 1 and turns day two's button into its disabled form.
        PlayerPrefs.SetInt("SignedNum", 7);
        PlayerPrefs.SetInt("Signed", 1);
        StartGame();
        Tick(0.1f);
        ClockInDialog c = ClockInDialog.Instance;
        Assert.True(IsActive(c, "Window/Content/DayItem/DayItem1/BtnClockIn"));
        Assert.True(Click(c, "Window/Content/BtnWatchVideos"));
        Tick(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("SignedNum"));
        Assert.True(IsActive(c, "Window/Content/DayItem/DayItem2/BtnDisableSign"));
    }
}
