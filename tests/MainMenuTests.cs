/*
 * Drives the main menu through GameTest: each test seeds the save or PlayerPrefs, starts the game,
 * clicks buttons by their path under a dialog's panel and reads back texts, fill amounts, sprites
 * and active flags. Console output is captured to check the sound and ad lines that the stubs
 * print, since those services only write text. Time moves in 0.1-second frames, so slide and close
 * animations are waited out with Tick before the settled state is checked. A fresh save holds 500
 * coins, and the expected totals build on that.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    /// <summary>
    /// Day items are named by appending the day number, so Day + "3" is the item for day 3.
    /// </summary>
    private const string Day = "Window/Content/DayItem/DayItem";
    private const string Watch = "Window/Content/BtnWatchVideos", Club = "Top/ClubInfo/";
    private static MainMenuDialog Menu => MainMenuDialog.Instance;
    private static SaveDataManager Save => SaveDataManager.Instance;

    private static Image Img(BaseDialog d, string path) => d.PanelTran.Find(path).GetComponent<Image>();

    private static string Txt(Transform t, string path) => t.Find(path).GetComponent<Text>().text;

    /// <summary>
    /// Swaps Console.Out for a StringWriter around one action so a test can read what the sound and
    /// ad stubs write. Act is a Func&lt;bool&gt; so that a Click call fits it directly, and its
    /// result is dropped.
    /// </summary>
    private static string Output(Func<bool> act)
    {
        TextWriter o = Console.Out;
        var w = new StringWriter();
        Console.SetOut(w);
        act();
        Console.SetOut(o);
        return w.ToString();
    }

    /// <summary>
    /// Keeps only the children that are active themselves, so inactive rows under the root are not
    /// counted, and keeps them in sibling order.
    /// </summary>
    private static Transform[] Items(BaseDialog d, string root)
    {
        Transform t = d.PanelTran.Find(root);
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).Where(c => c.gameObject.activeSelf).ToArray();
    }

    [Fact]
    public void StartShowsThePlayersMenuAndOpensTheDayCheckIn()
    {
        // Adding 1,234,067 to the fresh 500 gives 1,234,567, which the menu shows with thousands
        // separators.
        Save.AddMoney(1234067);
        Save.JsonSaveData.ClubExp = 30;
        Save.JsonSaveData.ClubScore = 250;
        StartGame();
        Tick(0.1f);
        Assert.Equal("1,234,567", TextOf(Menu, "Top/MoneyInfo/TxtMoney"));
        Assert.Equal("10/10", TextOf(Menu, "Top/EnergyInfo/TxtEnergyCount"));
        Assert.Equal("Full", TextOf(Menu, "Top/EnergyInfo/TxtRecoveryTime"));
        Assert.Equal("Score", TextOf(Menu, Club + "TxtRank"));
        Assert.Equal("250", TextOf(Menu, Club + "TxtRank/Rank"));
        Assert.Equal("1", TextOf(Menu, Club + "LevelBar/Level/TxtLevel"));
        // At level 1 the club needs 100 experience (the club info shows 0/100), so 30 experience
        // fills 0.3 of the bar.
        Assert.Equal(0.3f, Img(Menu, Club + "LevelBar/Bar").fillAmount, 3);
        Assert.Equal("Logo01", Img(Menu, Club + "IconClubFlag/ClubLogo").sprite.name);
        Assert.Equal("Color01", Img(Menu, Club + "IconClubFlag").sprite.name);
        Assert.Equal("Daily Check-in", TextOf(Menu, "Top/_btnsign/_txtSign"));
        Assert.True(ClockInDialog.Instance.IsVisble);
    }

    [Fact]
    public void SameDayStartOpensNoCheckInAndASignedDayPaysNothing()
    {
        // Recording today's award time makes this a same-day start, so the check-in dialog does
        // not open on its own.
        Save.RefreshDayAwardRecordTime();
        Save.JsonSaveData.ClubLv = 10;
        PlayerPrefs.SetInt("SignedNum", 3);
        PlayerPrefs.SetInt("Signed", 1);
        StartGame();
        Image bar = Img(Menu, Club + "LevelBar/Bar");
        Assert.Equal(1f, bar.fillAmount);
        Assert.Equal(113f / 255f, bar.color.g, 3);
        ClockInDialog c = ClockInDialog.Instance;
        Assert.False(c.IsVisble);
        Assert.True(Click(Menu, "Top/_btnsign"));
        Tick(0.1f);
        // With three days signed and today marked signed, day 3 shows as signed and day 4 as not
        // yet reachable.
        Assert.True(IsActive(c, Day + "3/BtnHaveSign"));
        Assert.True(IsActive(c, Day + "4/BtnDisableSign"));
        Assert.True(Click(c, Watch));
        // The click is accepted but pays nothing, so money stays at 500.
        Assert.Equal(500, Save.Money);
    }

    [Fact]
    public void ShopTabsSlideInHighlightTheirTabAndBackSlidesOut()
    {
        const string P = "InfoSubDialog/MainMenuBoxerInfo/";
        StartGame();
        Tick(1.1f);
        // This group blocks pointer clicks only while a sub-dialog slides.
        CanvasGroup block = Menu.PanelTran.Find("SubDialogBlocking").GetComponent<CanvasGroup>();
        Assert.True(Click(Menu, "Top/BtnBoxer"));
        Assert.True(block.blocksRaycasts);
        Assert.True(IsActive(Menu, "InfoSubDialog"));
        Assert.True(IsActive(Menu, "Top/BtnBoxer/ImgActive"));
        Assert.False(IsActive(Menu, "Top/BtnBoxer/ImgNormal"));
        Assert.Equal("<color=#DE542AFF>50</color>/500", TextOf(Menu, P + "Strength/Txt_Value"));
        Assert.Equal(0.11f, Img(Menu, P + "Stamina/Img_ValueBar").fillAmount, 3);
        Assert.Equal("Speed", TextOf(Menu, P + "Speed/Txt_Title"));
        Assert.True(IsActive(Menu, "BattleSubDialog"));
        // After 1.1 s the slide is over: clicks pass again, and the battle sub-dialog, which
        // stayed active during the slide, is hidden.
        Tick(1.1f);
        Assert.False(block.blocksRaycasts);
        Assert.False(IsActive(Menu, "BattleSubDialog"));

        // Switching tabs while the info sub-dialog is already open only moves the highlight and
        // starts no slide, so the block stays off.
        Assert.True(Click(Menu, "Top/BtnGloves"));
        Assert.True(IsActive(Menu, "Top/BtnGloves/ImgActive"));
        Assert.True(IsActive(Menu, "Top/BtnBoxer/ImgNormal"));
        Assert.True(Click(Menu, "Top/BtnShort"));
        Assert.True(IsActive(Menu, "Top/BtnShort/ImgActive"));
        Assert.False(IsActive(Menu, "Top/BtnGloves/ImgActive"));
        Assert.False(block.blocksRaycasts);

        // Back slides the info sub-dialog out the same way: it shows the battle sub-dialog and
        // blocks clicks until the slide ends.
        Assert.True(Click(Menu, "Top/BtnBack"));
        Assert.True(block.blocksRaycasts);
        Assert.True(IsActive(Menu, "BattleSubDialog"));
        Tick(1.1f);
        Assert.False(IsActive(Menu, "InfoSubDialog"));
        Assert.False(block.blocksRaycasts);
    }

    [Fact]
    public void SettingsSwitchSoundAndMusicOffAndOn()
    {
        const string S = "OptionSubDialog/SoundSwitch/BtnSwitch", M = "OptionSubDialog/MusicSwitch/BtnSwitch";
        StartGame();
        AudioSource music = SoundManager.Instance.GetComponent<AudioSource>();
        Assert.True(music.isPlaying);
        Assert.True(Click(Menu, "Top/BtnSetting"));
        // The click that turns sound off still writes the click sound's line.
        Assert.Contains("BtnClick", Output(() => Click(Menu, S)));
        Assert.Equal("OFF", TextOf(Menu, S + "/TxtSwitch"));
        // With sound off, the music switch plays no click sound, and turning music off stops the
        // looping music source.
        Assert.DoesNotContain("BtnClick", Output(() => Click(Menu, M)));
        Assert.Equal("OFF", TextOf(Menu, M + "/TxtSwitch"));
        Assert.False(music.isPlaying);
        Assert.True(Click(Menu, M));
        Assert.Equal("ON", TextOf(Menu, M + "/TxtSwitch"));
        Assert.True(music.isPlaying);
        Assert.True(Click(Menu, S));
        Assert.Equal("ON", TextOf(Menu, S + "/TxtSwitch"));
        // Sound is back on, so closing the settings plays the click sound again.
        Assert.Contains("BtnClick", Output(() => Click(Menu, "OptionSubDialog/BtnClose")));
        Assert.False(IsActive(Menu, "OptionSubDialog"));
    }

    [Fact]
    public void FreeGoldPaysThenCoolsDownAndStopsAfterThreeADay()
    {
        StartGame();
        Tick(0.1f);
        for (int i = 1; i <= 3; i++)
        {
            // Each claim writes a video ad line and pays 200, so after claim i the money is 500 +
            // 200 × i: 700, then 900, then 1,100.
            Assert.Contains("[ad] video", Output(() => Click(Menu, "Top/FreeGold")));
            Assert.Equal(500 + 200 * i, Save.Money);
            Assert.False(IsActive(Menu, "Top/FreeGold"));
            // Half a second later the button is still hidden, so the cooldown lasts longer than
            // 0.5 s.
            Tick(0.5f);
            Assert.False(IsActive(Menu, "Top/FreeGold"));
            // Backdating the last claim by 61 seconds ends the cooldown by the next frame. The
            // button then returns after the first and second claims but not after the third, the
            // day's limit.
            PlayerPrefs.SetInt("LastFreeGoldDay", MainMenuDialog.GetTimeNowTimeStamp() - 61);
            Tick(0.1f);
            Assert.Equal(i < 3, IsActive(Menu, "Top/FreeGold"));
        }
        Assert.Equal("1,100", TextOf(Menu, "Top/MoneyInfo/TxtMoney"));
        Assert.True(TipsDialog.Instance.IsVisble);
        Assert.Equal("200", TextOf(TipsDialog.Instance, "Content/TxtCount"));
    }

    [Fact]
    public void CheckInPaysDoubleTodaysCoinsOnce()
    {
        // Two days already signed makes day 3 today's check-in.
        PlayerPrefs.SetInt("SignedNum", 2);
        StartGame();
        ClockInDialog c = ClockInDialog.Instance;
        Assert.True(Click(c, "Window/Content/BtnBack"));
        Assert.False(c.IsVisble);
        Assert.True(Click(Menu, "Top/_btnsign"));
        Assert.True(c.IsVisble);
        Tick(0.1f);
        Assert.True(IsActive(c, Day + "2/BtnHaveSign"));
        Assert.True(IsActive(c, Day + "3/BtnClockIn"));
        Assert.True(IsActive(c, Day + "4/BtnDisableSign"));
        // Day 3 is worth 200.
        Assert.True(Click(c, Watch));
        // Day 3's 200 paid double adds 400 to the fresh 500.
        Assert.Equal(900, Save.Money);
        Assert.False(IsActive(c, Day + "3/BtnClockIn"));
        Assert.True(IsActive(c, Day + "3/BtnHaveSign"));
        Assert.False(IsActive(c, Watch));
        Assert.Equal(1, PlayerPrefs.GetInt("Signed"));
        Assert.Equal(3, PlayerPrefs.GetInt("SignedNum"));
        // The watch button is now inactive, so Host.Click refuses it and nothing more is paid.
        Assert.False(Click(c, Watch));
    }

    [Fact]
    public void ClubInfoRanksClubsAndGrantsRankAwardsOnce()
    {
        const string C = "Window/Content/ClubInfo/", Rows = "Window/Content/Scroll View/Viewport/Content";
        const string Awards = "Window/Content/RankGiftInfo", Close = "Window/Content/BtnClose";
        // A score of 100 puts the player's club second in the table below, between 120 and 80.
        Save.JsonSaveData.ClubScore = 100;
        StartGame();
        ClubInfoDialog ci = ClubInfoDialog.Instance;
        Assert.True(Click(Menu, Club + "BtnOpenClubInfo"));
        Assert.Equal("Rookie Club", TextOf(ci, C + "ClubInfo/TxtClubName"));
        Assert.Equal("1", TextOf(ci, C + "ClubInfo/TxtLevel/Level"));
        Assert.Equal("0/100", TextOf(ci, C + "ClubInfo/TxtLevel/Level/Exp"));
        Assert.Equal("100", TextOf(ci, C + "TxtRank/Rank"));
        Assert.Equal("No matches yet", TextOf(ci, C + "TxtClubWinRate/WinRate"));
        Assert.Equal("No wins yet", TextOf(ci, C + "TxtRoleWinRate/WinRate"));
        Assert.False(IsActive(ci, C + "ImgMask/ImgIcon"));
        Assert.Equal(new[] { "1 Iron Fists 120", "2 Rookie Club 100", "3 Red Hawks 80", "4 Thunder Gym 40", "5 Golden Gloves 10" },
            Items(ci, Rows).Select(r => Txt(r, "TxtRank") + " " + Txt(r, "TxtClubName") + " " + Txt(r, "TxtScore")));

        Transform[] a = Items(ci, Awards);
        Assert.Equal(new[] { "50", "100", "200", "400" }, a.Select(r => Txt(r, "TxtScore")));
        // A score of 100 reaches the 50 and 100 thresholds, while 200 and 400 stay locked with no
        // get button.
        Assert.Equal(new[] { true, true, false, false }, a.Select(r => r.Find("BtnGet").gameObject.activeSelf));
        Assert.True(a[2].Find("TxtLocked").gameObject.activeSelf);
        Assert.True(Host.Click(a[0].Find("BtnGet").GetComponent<Button>()));
        Assert.True(a[0].Find("TxtGot").gameObject.activeSelf);
        // Once claimed, the get button is inactive, so a second click is refused and money stays
        // at 500 + 200 = 700.
        Assert.False(Host.Click(a[0].Find("BtnGet").GetComponent<Button>()));
        Assert.Equal(700, Save.Money);

        Assert.True(Host.Click(a[1].Find("BtnInfo").GetComponent<Button>()));
        // The info button of the 100-point award opens a dialog that lists the counts of its
        // rewards.
        Assert.Equal(new[] { "200", "3" }, Items(RankAwardInfoDialog.Instance, "Content/AwardInfoItemRoot").Select(r => Txt(r, "TxtCount")));
        Assert.True(RankAwardInfoDialog.Instance.IsVisble);

        Assert.Contains("interstitial", Output(() => Click(ci, Close)));
        // A second click during the closing slide is refused, and the dialog is hidden only after
        // the 1.1 s tick.
        Assert.False(Click(ci, Close));
        Tick(1.1f);
        Assert.False(ci.IsVisble);

        Save.JsonSaveData.ClubWinCount = 7;
        Save.JsonSaveData.ClubTotalCount = 20;
        Save.StarBoxerInfo.WinCount = 3;
        Save.StarBoxerInfo.TotalCount = 4;
        Assert.True(Click(Menu, Club + "BtnOpenClubInfo"));
        // Seven of 20 club matches gives 35.0%, and three of four boxer matches gives 75.0%, both
        // shown with one decimal.
        Assert.Equal("7 wins, 35.0%", TextOf(ci, C + "TxtClubWinRate/WinRate"));
        Assert.Equal("3 wins, 75.0%", TextOf(ci, C + "TxtRoleWinRate/WinRate"));
        Assert.Equal("Boxer01", Img(ci, C + "ImgMask/ImgIcon").sprite.name);
        // Reopening rebuilds the lists rather than appending to them, so there are still five rank
        // rows and four award slots.
        Assert.Equal(5, ci.PanelTran.Find(Rows).childCount);
        Assert.Equal(4, Items(ci, Awards).Length);
        // The second close writes no interstitial line.
        Assert.DoesNotContain("interstitial", Output(() => Click(ci, Close)));
    }

    [Fact]
    public void EscapeTwiceWithinFiveSecondsQuitsFromTheMainMenu()
    {
        StartGame();
        // A single press does not quit.
        Host.Press(KeyCode.Escape);
        Assert.False(Application.quitRequested);
        // Six seconds is longer than the five-second window, so the next press again does not
        // quit.
        Tick(6);
        Host.Press(KeyCode.Escape);
        Assert.False(Application.quitRequested);
        // A second press within the window requests the quit, which the host reads from
        // Application.quitRequested.
        Host.Press(KeyCode.Escape);
        Assert.True(Application.quitRequested);
    }
}
