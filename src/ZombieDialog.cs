/*
 * A dialog that plays the show sound when shown and hides on its close button, with a click sound.
 */
using UnityEngine.UI;

/// <summary>
/// A dialog with only a close button.
/// </summary>
public class ZombieDialog : BaseDialog<ZombieDialog>
{
    private Button _btnClose;

    public override void Init()
    {
        base.Init();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        // The listener is added once in Init, and OnBtnClick compares the sender to tell which
        // button was pressed.
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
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
