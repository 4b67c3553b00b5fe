/*
 * The membership dialog. AfterShow sets its localized texts, RefreshVipBtnState swaps the buy
 * button for the member text according to SaveDataManager.IsVip, and the close button hides it.
 */
using UnityEngine.UI;

/// <summary>
/// The membership offer: its buy button, or the member mark once the player is a member.
/// </summary>
public class VipDialog : BaseDialog<VipDialog>
{
    private Text _txtTitle;
    private Text _txtInfo;
    private Button _btnBuy;
    private Text _txtBtnBuy;
    private Text _txtMember;
    private Button _btnClose;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtInfo = PanelTran.Find("Content/TxtInfo").GetComponent<Text>();
        _btnBuy = PanelTran.Find("Content/BtnBuy").GetComponent<Button>();
        _txtBtnBuy = PanelTran.Find("Content/BtnBuy/TxtBtn").GetComponent<Text>();
        _txtMember = PanelTran.Find("Content/TxtMember").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1020010);
        _txtInfo.text = LanguageManager.Instance.GetValue(1020011);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1020012);
        _txtMember.text = LanguageManager.Instance.GetValue(1020013);
    }

    /// <summary>
    /// Only shows the dialog; the buy button state changes only through RefreshVipBtnState.
    /// </summary>
    public void PlayAnimIn()
    {
        Show();
    }

    /// <summary>
    /// Exactly one of the buy button and the member text is active. IsVip is read at each call, so
    /// the view follows the save only when this runs again.
    /// </summary>
    public void RefreshVipBtnState()
    {
        _btnBuy.gameObject.SetActive(!SaveDataManager.Instance.IsVip);
        _txtMember.gameObject.SetActive(SaveDataManager.Instance.IsVip);
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }
}
