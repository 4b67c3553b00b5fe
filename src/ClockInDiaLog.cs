/*
 * Shows a seven-day clock-in window with a back button and a watch-video button that grants the
 * day's reward doubled. Init resolves every label and button by fixed paths under PanelTran and
 * wires both clicks, and AfterShow then writes localized text into all labels, so Init must run
 * first. The reward goes through the ad manager: a finished video adds coins, updates the main
 * menu's sign-in objects and writes a PlayerPrefs flag that blocks a second reward. Only text is
 * set for the per-day buttons; nothing here changes which of them is visible.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class ClockInDialog : BaseDialog<ClockInDialog>
{
    #region UI组件
    private Text _txtClockInTitle;
    private Text _txtBack;
    private Text _txtWatchForSign;
    private MultiImageButton _btnBack;
    private MultiImageButton _btnWatchForSign;
    /// <summary>
    /// Each day item has three label fields, for its clock-in, disabled and already-signed buttons,
    /// and all seven days share the same three localized texts.
    /// </summary>
    private Text DayOneSign;
    private Text DayOneDisableSign;
    private Text DayOneHaveSign;
    private Text DayTwoSign;
    private Text DayTwoDisableSign;
    private Text DayTwoHaveSign;
    private Text DayThreeSign;
    private Text DayThreeDisableSign;
    private Text DayThreeHaveSign;
    private Text DayFourSign;
    private Text DayFourDisableSign;
    private Text DayFourHaveSign;
    private Text DayFiveSign;
    private Text DayFiveDisableSign;
    private Text DayFiveHaveSign;
    private Text DaySixSign;
    private Text DaySixDisableSign;
    private Text DaySixHaveSign;
    private Text DaySevenSign;
    private Text DaySevenDisableSign;
    private Text DaySevenHaveSign;
   

    #endregion



    /// <summary>
    /// Caches 24 text references and two buttons; field names and paths must stay paired, since
    /// AfterShow writes to each field without null checks.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtClockInTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtBack = PanelTran.Find("Window/Content/BtnBack/TxtBtn").GetComponent<Text>();
        _txtWatchForSign = PanelTran.Find("Window/Content/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        _btnBack = PanelTran.Find("Window/Content/BtnBack").GetComponent<MultiImageButton>();
        _btnWatchForSign = PanelTran.Find("Window/Content/BtnWatchVideos").GetComponent<MultiImageButton>();
        // Transform.Find returns null for a path absent from the prefab, so a renamed node makes
        // GetComponent throw here during Init.
        DayOneSign = PanelTran.Find("Window/Content/DayItem/DayItem1/BtnClockIn/TxtBtn").GetComponent<Text>();
        DayTwoSign = PanelTran.Find("Window/Content/DayItem/DayItem2/BtnClockIn/TxtBtn").GetComponent<Text>();
        DayThreeSign = PanelTran.Find("Window/Content/DayItem/DayItem3/BtnClockIn/TxtBtn").GetComponent<Text>();
        DayFourSign = PanelTran.Find("Window/Content/DayItem/DayItem4/BtnClockIn/TxtBtn").GetComponent<Text>();
        DayFiveSign = PanelTran.Find("Window/Content/DayItem/DayItem5/BtnClockIn/TxtBtn").GetComponent<Text>();
        DaySixSign = PanelTran.Find("Window/Content/DayItem/DayItem6/BtnClockIn/TxtBtn").GetComponent<Text>();
        DaySevenSign = PanelTran.Find("Window/Content/DayItem/DayItem7/BtnClockIn/TxtBtn").GetComponent<Text>();
        DayOneDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem1/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DayTwoDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem2/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DayThreeDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem3/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DayFourDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem4/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DayFiveDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem5/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DaySixDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem6/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DaySevenDisableSign = PanelTran.Find("Window/Content/DayItem/DayItem7/BtnDisableSign/TxtBtn").GetComponent<Text>();
        DayOneHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem1/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DayTwoHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem2/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DayThreeHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem3/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DayFourHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem4/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DayFiveHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem5/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DaySixHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem6/BtnHaveSign/TxtBtn").GetComponent<Text>();
        DaySevenHaveSign = PanelTran.Find("Window/Content/DayItem/DayItem7/BtnHaveSign/TxtBtn").GetComponent<Text>();

        // Both buttons route to one handler, which tells them apart by reference.
        _btnBack.onClick.AddListener(() => OnBtnClick(_btnBack));
        _btnWatchForSign.onClick.AddListener(() => OnBtnClick(_btnWatchForSign));

    }

    public override void AfterShow()
    {
        base.AfterShow();

        // Texts are reassigned on every show rather than once in Init, so the current language is
        // picked up each time the dialog opens.
        _txtClockInTitle.text = LanguageManager.Instance.GetValue(1026001);
        _txtBack.text = LanguageManager.Instance.GetValue(1026002);
        _txtWatchForSign.text = LanguageManager.Instance.GetValue(1026003);
        DayOneSign.text = LanguageManager.Instance.GetValue(1026004);
        DayTwoSign.text = LanguageManager.Instance.GetValue(1026004);
        DayThreeSign.text = LanguageManager.Instance.GetValue(1026004);
        DayFourSign.text = LanguageManager.Instance.GetValue(1026004);
        DayFiveSign.text = LanguageManager.Instance.GetValue(1026004);
        DaySixSign.text = LanguageManager.Instance.GetValue(1026004);
        DaySevenSign.text = LanguageManager.Instance.GetValue(1026004);
        DayOneDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DayTwoDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DayThreeDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DayFourDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DayFiveDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DaySixDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DaySevenDisableSign.text = LanguageManager.Instance.GetValue(1026005);
        DayOneHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DayTwoHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DayThreeHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DayFourHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DayFiveHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DaySixHaveSign.text = LanguageManager.Instance.GetValue(1026006);
        DaySevenHaveSign.text = LanguageManager.Instance.GetValue(1026006);

    }

    public void OnBtnClick(Button btn)
    {
        // The two checks are independent ifs, and the click sound below plays for either button,
        // including when no video is played.
        if (btn == _btnBack)
        {
            Hide();
        }
        if (btn == _btnWatchForSign)
        {
            // The video is offered only when one is available for the main page and the Signed
            // flag is 0; PlayerPrefs.GetInt returns 0 for a missing key, so a player who never
            // signed qualifies.
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerPrefs.GetInt(PlayerDataManager.Signed) == 0)
            {
                // The finish callback ignores its argument and grants twice NowDayCoin: with
                // NowDayCoin at 50, 100 coins are added and shown in the tips dialog.
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN,
                    onFinish =>
                    {
                        //观看完视频后，给玩家双倍奖励
                        int coin = SignedButton.NowDayCoin + SignedButton.NowDayCoin;
                        SaveDataManager.Instance.AddMoney(coin);
                        TipsDialog.Instance.ShowDayAwardTips(coin);
                        // Swaps the main menu's sign-in button for its already-signed object and
                        // hides the watch button here, so both screens show the signed state at
                        // once.
                        MainMenuDialog.Instance.Current_signedButton.gameObject.SetActive(false);
                        MainMenuDialog.Instance.Current_objHaveSigned.gameObject.SetActive(true);
                        _btnWatchForSign.gameObject.SetActive(false);
                        Debug.Log("观看视频完毕....");
                        PlayerDataManager.Instance.TotalSignedSucess();
                        // Setting Signed to 1 and saving right away makes the check above fail on
                        // later clicks, even after a restart.
                        PlayerPrefs.SetInt(PlayerDataManager.Signed,1);
                        PlayerPrefs.Save();
                    });
            }

        }
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
    }

}
