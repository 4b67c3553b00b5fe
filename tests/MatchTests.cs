/*
 * Drives the competition flow end to end through a running game host: starting a match, the
 * matchmaking dialog and its loading bar, the pause menu's switches and surrender, and keyboard
 * input in the fight. Each test starts the game with StartGame, advances time with Tick or
 * Host.Frame, and presses buttons by their path in the dialog hierarchy with Click. Results are
 * read both from live singletons and from the JSON the save manager writes under the "SaveData"
 * key. The numbers assume a fresh save of 500 money and 10 energy, and a match that costs 50 money
 * and 2 energy.
 */
using System.Linq;
using System.Reflection;
using SceneMoudle;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Scenes = UnityEngine.SceneManagement.SceneManager;

public class MatchTests : GameTest
{
    private const string Competition = "BattleSubDialog/BtnCompetition";
    private const string Exit = "ExitSwitch/BtnSwitch";

    /// <summary>
    /// Reads the save back from PlayerPrefs rather than from SaveDataManager, so assertions prove
    /// the value was actually written out.
    /// </summary>
    private static JsonSaveData Saved()
    {
        return JsonUtility.FromJson<JsonSaveData>(PlayerPrefs.GetString("SaveData"));
    }

    /// <summary>
    /// Reads a private instance field by reflection, for state the dialogs keep but do not expose.
    /// </summary>
    private static object Field(object owner, string name)
    {
        return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>
    /// Loading progress as the bar shows it: the ImgProc width over the ImgBottom width, 0 when
    /// empty and 1 when full.
    /// </summary>
    private static float Fill(BaseDialog match)
    {
        float width = match.PanelTran.Find("Window/ImgProc").GetComponent<Image>().rectTransform.sizeDelta.x;
        return width / match.PanelTran.Find("Window/ImgBottom").GetComponent<Image>().rectTransform.sizeDelta.x;
    }

    /// <summary>
    /// Brings the game to the fight's ready screen: main menu, competition button, then six seconds
    /// for matching and the scene load.
    /// </summary>
    private static void StartMatch()
    {
        StartGame();
        Tick(1);
        Assert.True(Click(MainMenuDialog.Instance, Competition));
        Tick(6);
        Assert.True(ReadyDialog.Instance.IsVisble);
    }

    [Fact]
    public void CompetitionMatchesLoadsTheFightShowsTheRivalAndChargesOnce()
    {
        StartGame();
        Tick(1);
        Assert.True(Click(MainMenuDialog.Instance, Competition));
        MatchDialog match = MatchDialog.Instance;
        Assert.True(match.IsVisble);
        // After 1.5 s the expected-time label must end in 00:01, so it counts whole elapsed
        // seconds.
        Tick(1.5f);
        Assert.EndsWith("00:01", TextOf(match, "Window/ImgCircle/TxtExpectedTime"));

        // Waits up to 50 frames of 0.1 s, five seconds in all, for the loading bar to appear; it
        // must then start empty.
        for (int i = 0; i < 50 && !IsActive(match, "Window/ImgProc"); i++)
        {
            Host.Frame(0.1f);
        }
        Assert.Equal(0f, Fill(match));
        SceneLoader loader = (SceneLoader)Field(match, "_loaderGameplay");
        // Up to 20 frames: after each frame the bar must match the loader progress read just
        // before that frame.
        for (int i = 0; i < 20 && !ReadyDialog.Instance.IsVisble; i++)
        {
            float progress = loader.CurProcess;
            Host.Frame(0.1f);
            Assert.Equal(progress, Fill(match));
        }
        // The bar ends full, and by then the gameplay scene is the active one.
        Assert.Equal(1f, Fill(match));
        Assert.Equal((int)SceneNum.GamePlay, Scenes.GetActiveScene().buildIndex);

        JsonEnemyClubInfo rival = Saved().EnemyClubInfos[Saved().CurEnemyIndex];
        Assert.Equal(rival.Name, TextOf(ReadyDialog.Instance, "Enemy/TxtName"));
        Assert.Equal(rival.Score.ToString(), TextOf(ReadyDialog.Instance, "Enemy/TxtScore"));
        Assert.False(match.IsVisble);
        Assert.False(MainMenuDialog.Instance.IsVisble);
        Assert.False(((Component)Field(MainMenuDialog.Instance, "_cameraMainMenu")).gameObject.activeSelf);
        Assert.True(((Component)Field(MainMenuDialog.Instance, "_cameraReady")).gameObject.activeSelf);
        // The charge lands after the ready screen opens: 500 money minus 50 is 450, and 10 energy
        // minus 2 is 8.
        Tick(2);
        Assert.Equal(450, Saved().Money);
        Assert.Equal(8, Saved().Energy);
    }

    [Fact]
    public void ExitDuringMatchingClosesItWithNothingCharged()
    {
        StartGame();
        Tick(1);
        Click(MainMenuDialog.Instance, Competition);
        Tick(1);
        // Leaving the matching dialog after one second must keep the menu scene and charge
        // nothing, even after six more seconds.
        Assert.True(Click(MatchDialog.Instance, "Window/BtnExit"));
        Tick(6);
        Assert.False(MatchDialog.Instance.IsVisble);
        Assert.Equal((int)SceneNum.MainMenu, Scenes.GetActiveScene().buildIndex);
        Assert.Equal(500, SaveDataManager.Instance.Money);
        Assert.Equal(10, SaveDataManager.Instance.Energy);
    }

    [Theory]
    [InlineData(460, 0)]
    [InlineData(0, 9)]
    public void CompetitionNeedsTheMatchsMoneyAndEnergyElseOpensThePurchaseHint(int moneyCut, int energyCut)
    {
        StartGame();
        Tick(1);
        SaveDataManager.Instance.CutMoney(moneyCut);
        SaveDataManager.Instance.CutEnery(energyCut);
        Click(MainMenuDialog.Instance, Competition);
        Assert.True(BuyTipDiaLog.Instance.IsVisble);
        Assert.False(MatchDialog.Instance.IsVisble);
    }

    [Fact]
    public void PauseSwitchesRelabelAndSurrenderCountsTheLossAndReturnsToTheMenu()
    {
        StartMatch();
        // Enemy scores before the surrender, so their change can be checked pairwise afterwards.
        int[] scores = Saved().EnemyClubInfos.Select(e => e.Score).ToArray();
        // Pausing stops time, and the surrender must set the time scale back to 1.
        Time.timeScale = 0;
        PauseDialog pause = PauseDialog.Instance;
        pause.Show();
        LanguageManager lang = LanguageManager.Instance;
        // Each switch label swaps from one language entry to another once its switch is turned
        // off.
        Assert.Equal(lang.GetValue(1010006), TextOf(pause, "SoundSwitch/BtnSwitch/TxtSwitch"));
        Assert.True(Click(pause, "SoundSwitch/BtnSwitch"));
        Assert.True(Click(pause, "MusicSwitch/BtnSwitch"));
        Assert.False(SoundManager.Instance.SoundIsOn);
        Assert.False(SoundManager.Instance.MusicIsOn);
        Assert.Equal(lang.GetValue(1010007), TextOf(pause, "SoundSwitch/BtnSwitch/TxtSwitch"));
        Assert.Equal(lang.GetValue(1010007), TextOf(pause, "MusicSwitch/BtnSwitch/TxtSwitch"));

        Assert.True(Click(pause, Exit));
        Assert.Equal(lang.GetValue(1010008), TextOf(MakeSureDialog.Instance, "Window/Content/TxtDes"));
        Assert.True(Click(MakeSureDialog.Instance, "Window/Content/BtnYes"));
        Assert.Equal(1, Saved().ClubTotalCount);
        Assert.Equal(1, Saved().StarBoxerInfo.TotalCount);
        // Surrendering counts one match for the club and for the star boxer, and raises every
        // rival's score by between 1 and 30.
        Assert.All(scores.Zip(Saved().EnemyClubInfos), p => Assert.InRange(p.Second.Score - p.First, 1, 30));
        Assert.True(CurtainDialog.Instance.IsVisble);
        Assert.Equal(1f, Time.timeScale);
        Tick(1.5f);
        // Once the curtain is done, the main menu is the only visible dialog.
        Assert.Equal(new[] { "MainMenuDialog" }, UIManager.Instance.DicDialogs.Values.Where(d => d.IsVisble).Select(d => d.GetType().Name));
        Assert.Equal((int)SceneNum.MainMenu, Scenes.GetActiveScene().buildIndex);
    }

    [Fact]
    public void DecliningTheSurrenderKeepsThePauseOpen()
    {
        StartGame();
        // A General match type is enough for the exit button to ask for confirmation; no match has
        // to be loaded.
        CompetitionManager.Instance.CompetionType = CompetitionType.General;
        PauseDialog.Instance.Show();
        Click(PauseDialog.Instance, Exit);
        Assert.True(Click(MakeSureDialog.Instance, "Window/Content/BtnNo"));
        Tick(1.5f);
        Assert.False(MakeSureDialog.Instance.IsVisble);
        Assert.True(PauseDialog.Instance.IsVisble);
        Assert.False(CurtainDialog.Instance.IsVisble);
        Assert.Equal(0, SaveDataManager.Instance.JsonSaveData.ClubTotalCount);
    }

    [Fact]
    public void PracticeExitGoesStraightBackToTheMenu()
    {
        StartMatch();
        // In a Practice match the exit button has its own label and skips the confirmation, and
        // nothing is counted.
        CompetitionManager.Instance.CompetionType = CompetitionType.Practice;
        PauseDialog.Instance.Show();
        Assert.Equal(LanguageManager.Instance.GetValue(1010009), TextOf(PauseDialog.Instance, "ExitSwitch/BtnSwitch/TxtSwitch"));
        Assert.True(Click(PauseDialog.Instance, Exit));
        Assert.False(MakeSureDialog.Instance.IsVisble);
        Tick(1.5f);
        Assert.True(MainMenuDialog.Instance.IsVisble);
        Assert.Equal((int)SceneNum.MainMenu, Scenes.GetActiveScene().buildIndex);
        Assert.Equal(0, SaveDataManager.Instance.JsonSaveData.ClubTotalCount);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CloseResumesAndTurnsTouchBackOnOnlyOnceTheMatchStarted(bool started)
    {
        StartGame();
        CompetitionManager competition = CompetitionManager.Instance;
        competition.IsStart = started;
        competition.SwitchEasyTouch(false);
        Time.timeScale = 0;
        PauseDialog.Instance.Show();
        Assert.True(Click(PauseDialog.Instance, "BtnClose"));
        Assert.Equal(1f, Time.timeScale);
        Assert.False(PauseDialog.Instance.IsVisble);
        Assert.Equal(started, (bool)Field(competition, "_easyTouchIsOn"));
    }

    [Fact]
    public void LoadSceneByIndexHidesDialogsOnlyAtTheCurtainsBlackPoint()
    {
        StartGame();
        SceneManager.Instance.LoadSceneByIndex((int)SceneNum.GamePlay);
        Tick(0.4f);
        Assert.True(MainMenuDialog.Instance.IsVisble);
        Assert.True(ClockInDialog.Instance.IsVisble);
        Assert.Equal((int)SceneNum.MainMenu, Scenes.GetActiveScene().buildIndex);
        Tick(0.1f);
        Assert.False(MainMenuDialog.Instance.IsVisble);
        Assert.False(ClockInDialog.Instance.IsVisble);
        Assert.True(CurtainDialog.Instance.IsVisble);
        Assert.Equal((int)SceneNum.GamePlay, Scenes.GetActiveScene().buildIndex);
    }

    [Fact]
    public void KeysInTheFightQueueTheirCommandsInOrder()
    {
        InputCommond input = null;
        // Subscribed before the match starts, so the boxer with its input and player control
        // components is created as soon as the gameplay scene loads, and the commands can be read
        // from it afterwards.
        Scenes.sceneLoaded += (scene, mode) =>
        {
            if (scene.buildIndex == (int)SceneNum.GamePlay)
            {
                GameObject boxer = new GameObject("Boxer");
                input = boxer.AddComponent<InputCommond>();
                boxer.AddComponent<PlayerControl>();
            }
        };
        StartMatch();
        foreach (char key in "QWSADERTYX ")
        {
            // Space is mapped by hand because a blank cannot be parsed as a KeyCode name; each
            // letter parses to the KeyCode of the same name.
            Host.Press(key == ' ' ? KeyCode.Space : System.Enum.Parse<KeyCode>(key.ToString()));
        }
        // The enum's order is the keys': Q CrossLeft ... X Dodge, Space GuardOpen then GuardClose.
        Assert.Equal(System.Enum.GetValues<CommondType>(), input.Commonds);
    }
}
