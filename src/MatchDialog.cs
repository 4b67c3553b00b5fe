/*
 * Simulates matchmaking, then loads the gameplay scene without a loading screen. AfterShow resets
 * the timers, picks a random match duration, shows a banner and subscribes Update to
 * UITimerManager's per-frame event; AfterHide unsubscribes it and hides the banner. Update runs a
 * small state machine. Stage.One shows the elapsed wait until the random duration runs out, then
 * starts the scene load and moves to Stage.Two. Stage.Two mirrors load progress into a bar; once
 * loading completes, it hands the loader to ReadyDialog and swaps the visible dialogs.
 */
using UnityEngine;
using UnityEngine.UI;
using SceneMoudle;

public class MatchDialog : BaseDialog<MatchDialog>
{
    /// <summary>
    /// None is set after the hand-off, so further Update calls change nothing until AfterShow sets
    /// One again.
    /// </summary>
    public enum Stage
    {
        None,
        One,//预估时间
        Two,//加载场景进度
    }

    #region 预定义
    private const float MATCH_TIME_MIN = 3f;
    private const float MATCH_TIME_MAX = 5f;
    private const string ANIM_NAME_IN = "UI_Match_In";
    private const string ANIM_NAME_OUT = "UI_Match_Out";

    private Text _txtTitle;
    private Text _txtLoading;
    private Text _txtExpectedTime;
    private MultiImageButton _btnExit;
    private Text _txtBtnExit;
    private Image _imgProcess;
    private Image _imgProcessBottom;
    #endregion

    private Stage _stage = Stage.One;
    /// <summary>
    /// _curWaitTime counts up and is only displayed; _curMatchTime counts down and decides when
    /// loading starts.
    /// </summary>
    private float _curWaitTime; //表示等待的时间
    private float _curMatchTime;//表示还需要等待的匹配时间

    private SceneLoader _loaderGameplay;

    private FilledHorizontalImgBar _filledHorizontalImg;
    private Animation _anim;

    #region 公共方法
    public override void Init()
    {
        _txtTitle = PanelTran.Find("Window/TxtTitle").GetComponent<Text>();
        _txtExpectedTime = PanelTran.Find("Window/ImgCircle/TxtExpectedTime").GetComponent<Text>();
        _txtLoading = PanelTran.Find("Window/ImgCircle/TxtLoad").GetComponent<Text>();
        _btnExit = PanelTran.Find("Window/BtnExit").GetComponent<MultiImageButton>();
        _txtBtnExit = PanelTran.Find("Window/BtnExit/TxtBtn").GetComponent<Text>();
        _imgProcess = PanelTran.Find("Window/ImgProc").GetComponent<Image>();
        _imgProcessBottom = PanelTran.Find("Window/ImgBottom").GetComponent<Image>();
        // The bar is given the width of the bottom image, read once here at Init.
        _filledHorizontalImg = new FilledHorizontalImgBar(_imgProcess, _imgProcessBottom.rectTransform.sizeDelta.x);
        _anim = PanelTran.GetComponent<Animation>();

        _btnExit.onClick.AddListener(() => { OnMultiBtnClick(_btnExit); });
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        _anim.Play(ANIM_NAME_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        _anim.Play(ANIM_NAME_OUT);
    }

    public override void AfterShow()
    {
        base.AfterShow();

        QiXunAdManager.Instance.ShowBanner(QiXunSdk.TOP, QiXunSdk.PAGE_MAIN);
        _curWaitTime = 0;
        // A float range, so the countdown is any duration from 3 to 5 seconds, e.g. 4.2.
        _curMatchTime = UnityEngine.Random.Range(MATCH_TIME_MIN, MATCH_TIME_MAX);
        _btnExit.gameObject.SetActive(true);
        _imgProcessBottom.gameObject.SetActive(false);
        _imgProcess.gameObject.SetActive(false);
        _txtTitle.text = LanguageManager.Instance.GetValue(1002001);
        _txtLoading.text = LanguageManager.Instance.GetValue(1002002);
        _txtBtnExit.text = LanguageManager.Instance.GetValue(1002004);
        // If AfterShow ran twice without AfterHide in between, Update would be subscribed twice
        // and both timers would advance twice per frame.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
        _stage = Stage.One;
    }

    public override void Update()
    {
        // Both timers keep advancing in every stage, including None, but only Stage.One displays
        // them.
        _curWaitTime += Time.deltaTime;
        _curMatchTime -= Time.deltaTime;

        if (_stage == Stage.One)
        {
            //匹配阶段
            _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002003) + "  " + FormatTime();
        }

        switch (_stage)
        {
            case Stage.One:
                //匹配时间结束后开始加载场景
                if (_curMatchTime < 0)
                {
                    _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002005);
                    _txtLoading.text = LanguageManager.Instance.GetValue(1002006);
                    // The exit button is hidden once loading begins, so a started load cannot be
                    // abandoned from this dialog.
                    _btnExit.gameObject.SetActive(false);
                    _imgProcessBottom.gameObject.SetActive(true);
                    _imgProcess.gameObject.SetActive(true);
                    _filledHorizontalImg.SetFillAmount(0);
                    // The loader is kept so that Stage.Two can poll CurProcess and IsLoadComplete
                    // every frame.
                    _loaderGameplay = SceneManager.Instance.LoadSceneWithOutLoadingScene((int)SceneNum.GamePlay);
                    _stage = Stage.Two;
                }
                break;
            case Stage.Two:
                _filledHorizontalImg.SetFillAmount(_loaderGameplay.CurProcess);
                if (_loaderGameplay.IsLoadComplete)
                {
                    // ReadyDialog receives the loader before it is shown, and the main menu is
                    // hidden before this dialog hides itself.
                    SaveDataManager.Instance.RandomNewEnemy();
                    ReadyDialog.Instance.BindLoader(_loaderGameplay);
                    MainMenuDialog.Instance.ShowCameraReady();
                    MainMenuDialog.Instance.Hide();
                    PlayerDataManager.Instance.CutCompetitionCost();
                    Hide();
                    ReadyDialog.Instance.Show();
                    // Setting None keeps the completion branch from running again on any later
                    // frame.
                    _stage = Stage.None;
                }
                break;
        }
    }

    private string FormatTime()
    {
        // The seconds are truncated before splitting. For example, 75.8 becomes 75, which gives
        // minute 1 and second 15 and the text "01:15"; 605 seconds gives "10:05".
        int minute = ((int)_curWaitTime) / 60;
        int second = ((int)_curWaitTime) % 60;
        string showTime = string.Empty;

        if (minute == 0)
            showTime += "00:";
        else if (minute < 10)
            showTime += "0" + minute + ":";
        else
            showTime += minute + ":";

        if (second < 10)
            showTime += "0" + second;
        else
            showTime += second;

        return showTime;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        QiXunAdManager.Instance.HideBanner();
    }

    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }

    private void OnMultiBtnClick(MultiImageButton btn)
    {
        // The button is hidden in Stage.Two, so this exit only happens while matching in
        // Stage.One.
        if (btn == _btnExit)
        {   //退出匹配
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }
    #endregion
}
