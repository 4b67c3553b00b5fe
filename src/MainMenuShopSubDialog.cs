/// <summary>
/// A shop panel behind one of the top tabs: showing it highlights its tab and shows the star boxer's
/// properties.
/// </summary>
public class MainMenuShopSubDialog : MainMenuSubDialog
{
    private MainMenuDialog.SubDialogType _subDialogType;
    private MainMenuBoxerInfo _mainMenuBoxerInfo;

    protected MainMenuShopSubDialog(MainMenuDialog.SubDialogType subDialogType)
    {
        _subDialogType = subDialogType;
    }

    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo mainMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = mainMenuBoxerInfo;
    }

    public override void Show()
    {
        base.Show();
        MainMenuDialog.Instance.ActiveSubDialogImg(_subDialogType);
        ContentManager contentMgr = ContentManager.Instance;
        _mainMenuBoxerInfo.RefreshInfo(contentMgr.FindContent<BoxerContent>(SaveDataManager.Instance.StarBoxerInfo.BoxerId, contentMgr.DicBoxerContents));
    }
}
