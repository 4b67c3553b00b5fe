/*
 * Pops up a notice for an item the player got. ShowGetItemTips shows the dialog, fills the icon,
 * name and count, and stores an optional callback that the close button runs after hiding.
 * ShowDayAwardTips fills it with the money icon and name, and the two purchase hints both open
 * BuyTipDiaLog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an item the player got, on top of the other dialogs, and the purchase hint.
/// </summary>
public class TipsDialog : BaseDialog<TipsDialog>
{
    public delegate void OnCloseHandle();

    private Text _txtTitle;
    private Image _imgIcon;
    private Text _txtName;
    private Text _txtCount;
    private Button _btnClose;

    private OnCloseHandle _onCloseHandle;

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Content/ImgIcon").GetComponent<Image>();
        _txtName = PanelTran.Find("Content/TxtName").GetComponent<Text>();
        _txtCount = PanelTran.Find("Content/TxtCount").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1020004);
    }

    /// <summary>
    /// The callback, if any, runs once the tips are closed.
    /// </summary>
    public void ShowGetItemTips(string iconPath, string name, int count, OnCloseHandle callback)
    {
        // Show comes before the fields are filled: the title is set in AfterShow, the item fields
        // here.
        Show(true, 0);
        _imgIcon.sprite = UITools.LoadSprite(iconPath);
        _txtName.text = name;
        _txtCount.text = count.ToString();
        // Each call replaces the stored callback, so a day award, which passes null, closes with
        // no callback.
        _onCloseHandle = callback;
    }

    public void ShowDayAwardTips(int coin)
    {
        ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, coin, null);
    }

    public void BuyMoneyTips()
    {
        BuyTipDiaLog.Instance.Show();
    }

    public void BuyEnergyTips()
    {
        BuyTipDiaLog.Instance.Show();
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
            // The callback runs after Hide and stays stored until the next ShowGetItemTips
            // replaces it.
            if (_onCloseHandle != null)
            {
                _onCloseHandle();
            }
        }
    }
}
