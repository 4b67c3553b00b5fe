/*
 * Shows one of two offer panels, picked by a flag. The caller sets SetSuperPackageOrNoAdv, then
 * PlayAnimIn activates the matching panel, shows the dialog and calls SetHierarchy(true). The
 * close button only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows one offer: the super package or the removal of ads. Nothing here buys it.
/// </summary>
public class SuperPackageOrAdvDialog : BaseDialog<SuperPackageOrAdvDialog>
{
    private GameObject _goSuperPackage;
    private GameObject _goNoAdv;
    private Text _txtSuperPackageTitle;
    private Text _txtNoAdvTitle;
    private Button _btnClose;

    private bool _isSuperPackage;

    /// <summary>
    /// True: the super package offer; false: the no-ads offer. PlayAnimIn shows it.
    /// </summary>
    public bool SetSuperPackageOrNoAdv
    {
        set { _isSuperPackage = value; }
    }

    public override void Init()
    {
        base.Init();
        _goSuperPackage = PanelTran.Find("SuperPackage").gameObject;
        _goNoAdv = PanelTran.Find("NoAdv").gameObject;
        _txtSuperPackageTitle = PanelTran.Find("SuperPackage/TxtTitle").GetComponent<Text>();
        _txtNoAdvTitle = PanelTran.Find("NoAdv/TxtTitle").GetComponent<Text>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        // Both panel titles are set on each show, since the flag picks only which panel is active.
        _txtSuperPackageTitle.text = LanguageManager.Instance.GetValue(1020008);
        _txtNoAdvTitle.text = LanguageManager.Instance.GetValue(1020009);
    }

    public void PlayAnimIn()
    {
        // Exactly one panel is active. The flag defaults to false, so without a setter call the
        // no-ads panel shows.
        _goSuperPackage.SetActive(_isSuperPackage);
        _goNoAdv.SetActive(!_isSuperPackage);
        Show();
        SetHierarchy(true);
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Closing leaves the flag as it is for the next PlayAnimIn.
            Hide();
        }
    }
}
