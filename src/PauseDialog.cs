/*
 * An in-game pause menu with music and sound toggles and an exit action. Init wires the close
 * button and three switch buttons. AfterShow shows an interstitial ad, fills the localized labels,
 * picks the exit label by competition type and draws each switch's on/off label from SoundManager.
 * A toggle writes the flipped flag through PlayerPrefsTools and redraws from SoundManager. Closing
 * resumes the game, and it re-enables touch input only once the competition has started. Exiting a
 * practice match returns to the main menu at once; a general match first asks through
 * MakeSureDialog and surrenders on yes.
 */
using SceneMoudle;
using UnityEngine;
using UnityEngine.UI;

public class PauseDialog : BaseDialog<PauseDialog>
{
    private Text _txtPauseTitle;
    private Text _txtSoundTitle;
    private Text _txtMusicTitle;
    private Text _txtExitGameTitle; //退出游戏

    private MultiImageButton _btnExitGame;
    private MultiImageButton _btnMusic;
    private MultiImageButton _btnSound;

    private Text _txtBtnExitGame;
    private Text _txtBtnMusic;
    private Text _txtBtnSound;
    private Button _btnClose;

    #region 公共方法
    public override void Init()
    {
        base.Init();
        _txtPauseTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _txtSoundTitle = PanelTran.Find("SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = PanelTran.Find("MusicSwitch/TxtName").GetComponent<Text>();
        _txtExitGameTitle = PanelTran.Find("ExitSwitch/TxtName").GetComponent<Text>();

        _btnMusic = PanelTran.Find("MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnExitGame = PanelTran.Find("ExitSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnSound = PanelTran.Find("SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();

        _txtBtnExitGame = PanelTran.Find("ExitSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = PanelTran.Find("MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnSound = PanelTran.Find("SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnExitGame.onClick.AddListener(() => { OnMultBtnClick(_btnExitGame); });
        _btnMusic.onClick.AddListener(() => { OnMultBtnClick(_btnMusic); });
        _btnSound.onClick.AddListener(() => { OnMultBtnClick(_btnSound); });
    }

    public override void AfterShow()
    {
        base.AfterShow();

        QiXunAdManager.Instance.ShowInterstitial(QiXunSdk.PAGE_PAUSE);
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1010003);
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1010002);
        _txtPauseTitle.text = LanguageManager.Instance.GetValue(1010001);
        _txtExitGameTitle.text = LanguageManager.Instance.GetValue(1010004);
        //根据对战类型决定退出按钮的文本信息
        switch (CompetitionManager.Instance.CompetionType)
        {
            case CompetitionType.General://普通对战
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010005);
                break;
            case CompetitionType.Practice://训练
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010009);
                break;
        }
        ShowSoundSwitch();
        ShowMusicSwitch();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// The label follows SoundManager.Instance.MusicIsOn, not the PlayerPrefsTools flag that
    /// SwitchMusic flips.
    /// </summary>
    private void ShowMusicSwitch()
    {
        if (SoundManager.Instance.MusicIsOn)
        {
            SetSwitchText(_txtBtnMusic, true);
        }
        else
        {
            SetSwitchText(_txtBtnMusic, false);
        }
    }

    private void ShowSoundSwitch()
    {
        if (SoundManager.Instance.SoundIsOn)
        {
            SetSwitchText(_txtBtnSound, true);
        }
        else
        {
            SetSwitchText(_txtBtnSound, false);
        }
    }

    /// <summary>
    /// Maps the flag to one of two localized strings: one key for on, another for off.
    /// </summary>
    private void SetSwitchText(Text txt, bool isOn)
    {
        if (isOn)
        {
            txt.text = LanguageManager.Instance.GetValue(1010006);
        }
        else
        {
            txt.text = LanguageManager.Instance.GetValue(1010007);
        }
    }

    /// <summary>
    /// Reads the saved flag and stores its opposite, so each click flips it once; the label is then
    /// redrawn through ShowMusicSwitch.
    /// </summary>
    private void SwitchMusic()
    {
        if (PlayerPrefsTools.MusicSwitchIsOn)
        {
            PlayerPrefsTools.SetMusicSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetMusicSwitch(true);
        }
        ShowMusicSwitch();
    }

    /// <summary>
    /// Same flip as SwitchMusic, but for the sound flag and its label.
    /// </summary>
    private void SwitchSound()
    {
        if (PlayerPrefsTools.SoundSwitchIsOn)
        {
            PlayerPrefsTools.SetSoundSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetSoundSwitch(true);
        }
        ShowSoundSwitch();
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {//恢复
            // Resumes before hiding. If the pause came before the competition started, touch input
            // stays disabled.
            UtilsTools.ResumeGame();
            if (CompetitionManager.Instance.IsStart)
            {
                CompetitionManager.Instance.SwitchEasyTouch(true);
            }
            Hide();
        }
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnExitGame)
        {//退出
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Any other competition type only plays the click sound and does nothing else.
            switch (CompetitionManager.Instance.CompetionType)
            {
                case CompetitionType.Practice:
                    BackMainMenu();
                    break;
                case CompetitionType.General:
                    string des = LanguageManager.Instance.GetValue(1010008);
                    // No handler is passed for "no", so declining just closes the confirmation;
                    // this dialog stays open and the game stays paused.
                    MakeSureDialog.Instance.SetMakeSureText(des, Surrender, null);
                    break;
            }
        }
        else if (btn == _btnMusic)
        {//音乐开关
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchMusic();
        }
        else if (btn == _btnSound)
        {//音效开关
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchSound();
        }
    }

    /// <summary>
    /// Records the surrender and runs the club battle simulation before loading the main menu; the
    /// game is resumed last.
    /// </summary>
    private void Surrender()
    {
        CompetitionManager.Instance.Surrender();
        SaveDataManager.Instance.SimulateClubBattle();
        SceneManager.Instance.LoadSceneByIndex((int)SceneNum.MainMenu);
        UtilsTools.ResumeGame();
    }

    /// <summary>
    /// A practice exit skips the surrender and the simulation, and only loads the menu and resumes.
    /// </summary>
    private void BackMainMenu()
    {
        SceneManager.Instance.LoadSceneByIndex((int)SceneNum.MainMenu);
        UtilsTools.ResumeGame();
    }
    #endregion
}
