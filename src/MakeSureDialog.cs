/*
 * A yes/no confirmation dialog. Init must run first: it finds the text and button components under
 * PanelTran and wires each button to its click method. A caller then calls SetMakeSureText with a
 * description and two callbacks. That call shows the dialog, fills the title and the button
 * labels, stores the callbacks and calls SetHierarchy(true). A click plays a sound, hides the
 * dialog and then invokes the callback stored for that button.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeSureDialog : BaseDialog<MakeSureDialog>
{
    //<summary>
    //代理定义
    //</summary>
    public delegate void OnBtnClickHandle();

    /// <summary>
    /// Neither handler is reset after a click or on hide, so it stays set until the next
    /// SetMakeSureText call replaces it.
    /// </summary>
    private OnBtnClickHandle _onBtnYesHandle;
    private OnBtnClickHandle _onBtnNoHandle;

    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnYes;
    private Text _txtBtnNo;

    private MultiImageButton _btnYes;
    private MultiImageButton _btnNo;

    #region 公共方法
    public override void Init()
    {
        base.Init();
        // Paths are relative to PanelTran; if a child is missing, Find returns null and the
        // GetComponent call throws.
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _txtBtnYes = PanelTran.Find("Window/Content/BtnYes/TxtBtn").GetComponent<Text>();
        _txtBtnNo = PanelTran.Find("Window/Content/BtnNo/TxtBtn").GetComponent<Text>();

        _btnYes = PanelTran.Find("Window/Content/BtnYes").GetComponent<MultiImageButton>();
        _btnNo = PanelTran.Find("Window/Content/BtnNo").GetComponent<MultiImageButton>();

        // Listeners are added, not replaced, so running Init a second time would make each click
        // call its handler twice.
        _btnYes.onClick.AddListener(OnBtnYesClick);
        _btnNo.onClick.AddListener(OnBtnNoClick);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public void SetMakeSureText(string des, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();
        _txtDes.text = des;
        // This overload always uses the localized default labels for both buttons.
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        _txtBtnYes.text = LanguageManager.Instance.GetValue(1011002);
        _txtBtnNo.text = LanguageManager.Instance.GetValue(1011003);
        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;

        SetHierarchy(true);
    }

    /// <summary>
    /// Unlike the other overload, this one writes the button label strings exactly as given; only
    /// the title is still looked up by key.
    /// </summary>
    public void SetMakeSureText(string des,string btnYesTxt,string btnNoText, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();

        _txtDes.text = des;
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        _txtBtnYes.text = btnYesTxt;
        _txtBtnNo.text = btnNoText;
        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;

        SetHierarchy(true);
    }
    #endregion

    #region 私有方法
    private void OnBtnYesClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        // Either handler may be null; the dialog still closes.
        // Hide runs before the handler, so a handler may open this dialog again.
        Hide();
        if (_onBtnYesHandle != null)
            _onBtnYesHandle();
    }

    private void OnBtnNoClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        Hide();
        if (_onBtnNoHandle != null)
            _onBtnNoHandle();
    }
    #endregion
}
