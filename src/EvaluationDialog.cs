/*
 * Shows the rating dialog and pays its reward. Init runs once, when the view is made: it finds the
 * texts and both buttons and routes their clicks into OnBtnClick. AfterShow refills the texts on
 * every show, so they follow the current language table. The five-star click asks AlneNorAdManager
 * for its evaluate page, adds AWARD_MONEY, marks the award as got, raises
 * OnGetEvaluationAwardEvent and hides; close only hides.
 */
using UnityEngine.UI;

/// <summary>
/// Asks for a five-star rating; rating gives the coins the main menu's window promises, once.
/// </summary>
public class EvaluationDialog : BaseDialog<EvaluationDialog>
{
    private const int AWARD_MONEY = 1000;

    public delegate void OnGetEvaluationAwardHandle();
    public event OnGetEvaluationAwardHandle OnGetEvaluationAwardEvent;

    private Text _txtTitle;
    private Text _txtInfo;
    private Text _txtBtnFiveStar;
    private Button _btnFiveStar;
    private Button _btnClose;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtInfo = PanelTran.Find("Content/TxtInfo").GetComponent<Text>();
        _btnFiveStar = PanelTran.Find("Content/BtnFiveStar").GetComponent<Button>();
        _txtBtnFiveStar = PanelTran.Find("Content/BtnFiveStar/TxtBtn").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnFiveStar.onClick.AddListener(() => { OnBtnClick(_btnFiveStar); });
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1020005);
        // string.Format puts "1000" wherever text 1020006 has {0}.
        _txtInfo.text = LanguageManager.Instance.GetValueToFormat(1020006, AWARD_MONEY.ToString());
        _txtBtnFiveStar.text = LanguageManager.Instance.GetValue(1020007);
    }

    public void PlayAnimIn()
    {
        Show();
        // SetHierarchy(true) makes the panel the last sibling under the canvas, so it draws above
        // dialogs shown before it.
        SetHierarchy(true);
    }

    private void OnBtnClick(Button btn)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (btn == _btnFiveStar)
        {
            AlneNorAdManager.Instance.ShowGoogleEvaluatePage();
            SaveDataManager.Instance.AddMoney(AWARD_MONEY);
            PlayerPrefsTools.SetHaveGetEvaluationAward(true);
            PlayerDataManager.Instance.HaveEvaluated();
            // Raising is skipped when nobody subscribed; subscribers run before the dialog hides.
            if (OnGetEvaluationAwardEvent != null)
            {
                OnGetEvaluationAwardEvent();
            }
            Hide();
        }
        else if (btn == _btnClose)
        {
            Hide();
        }
    }
}
