/*
 * Shows one localized tip and closes on its close button: Init finds the text and button under
 * PanelTran and wires the click, and AfterShow refills the text on every show.
 */
using UnityEngine;
using UnityEngine.UI;


public class BuyTipDiaLog : BaseDialog<BuyTipDiaLog>
{


    private Text _buyTipTxt;
    public MultiImageButton _ButtonClose;
    public override void Init()
    {
        base.Init();

        _buyTipTxt = PanelTran.Find("_buyTipTxt").GetComponent<Text>();


        _ButtonClose = PanelTran.Find("BtnClose").GetComponent<MultiImageButton>();
       

        _ButtonClose.onClick.AddListener(() => OnBtnClick(_ButtonClose));
       
    }


    public override void AfterShow()
    {
        base.AfterShow();
        // Passes true as isLast, placing the dialog last in the hierarchy on each show.
        SetHierarchy(true);
        _buyTipTxt.text = LanguageManager.Instance.GetValue(1014005);
    }


    public override void AfterHide()
    {
        base.AfterHide();
    }
    

    private void OnBtnClick(Button btn)
    {
        if (btn == _ButtonClose)
        {
            Hide();

            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

        }

    }
}
