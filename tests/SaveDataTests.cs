/*
 * Tests SaveDataManager directly, without starting the game: money and energy changes with their
 * refresh events, dated daily records and their resets, and rank award grants. Values are also
 * read back from the JSON under the "SaveData" key, to check that each change is written out.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
    private static JsonSaveData SavedData()
    {
        return JsonUtility.FromJson<JsonSaveData>(PlayerPrefs.GetString("SaveData"));
    }

    [Fact]
    public void MoneyAndEnergyChangesRaiseTheirEventsAndAreSaved()
    {
        SaveDataManager save = SaveDataManager.Instance;
        int moneyEvents = 0;
        int energyEvents = 0;
        save.OnMoneyRefreshEvent += () => moneyEvents++;
        save.OnEneryRefreshEvent += () => energyEvents++;

        // 500 plus 100 minus 30 is 570, with one money event for each change.
        save.AddMoney(100);
        save.CutMoney(30);
        Assert.Equal(570, save.Money);
        Assert.Equal(570, SavedData().Money);
        Assert.Equal(2, moneyEvents);

        save.CutEnery(4);
        Assert.Equal(6, save.Energy);
        Assert.False(save.IsFullEnergy);
        Assert.Equal(6, SavedData().Energy);
        // 6 plus 7 would be 13, but energy stops at its full value of 10.
        save.RecoveryEnergy(7);
        Assert.Equal(10, save.Energy);
        Assert.True(save.IsFullEnergy);
        Assert.Equal(2, energyEvents);
    }

    [Fact]
    public void DayRecordsAreTodayOnceSetAndResetsZeroTheirCount()
    {
        SaveDataManager save = SaveDataManager.Instance;
        Assert.False(save.IsSameDayAwardDay);
        save.RefreshDayAwardRecordTime();
        Assert.True(save.IsSameDayAwardDay);

        save.ResetRewardDoubleTime();
        save.JsonSaveData.RewardDoubleTime = 3;
        Assert.True(save.IsSameDayRewardDouble);
        // Moving the date back a day ends the same-day state, and a reset stamps today and zeroes
        // the count.
        save.JsonSaveData.RewardDoubleDate = System.DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
        Assert.False(save.IsSameDayRewardDouble);
        save.ResetRewardDoubleTime();
        Assert.True(save.IsSameDayRewardDouble);
        Assert.Equal(0, save.RewardDoubleTime);

        save.AddFreeGoldTime();
        save.ReseFreeGoldTime();
        Assert.Equal(0, save.FreeGoldTime);
        Assert.True(save.IsSameDayVideoAdAwardMoney);

        save.ReseAlieveTime();
        Assert.True(save.IsSameAlieveDayTime);
        Assert.Equal(System.DateTime.Today, save.LastAlieveDayDate);
    }

    [Fact]
    public void RankAwardGrantsItsAwardListAndIsMarkedGot()
    {
        SaveDataManager save = SaveDataManager.Instance;
        // Energy drops to 5 first, so that the grant's 5 energy is visible as a return to 10.
        save.CutEnery(5);
        // Award 4 grants list 3 (500 money) and list 4 (5 energy).
        save.GetRankScoreAward(4);
        Assert.Equal(1000, save.Money);
        Assert.Equal(10, save.Energy);
        Assert.True(save.RankScoreAwardInfos.Single(info => info.Id == 4).IsGot);
        Assert.False(save.RankScoreAwardInfos.Single(info => info.Id == 1).IsGot);
        Assert.True(SavedData().RankScoreAwardInfos.Single(info => info.Id == 4).IsGot);
    }
}
