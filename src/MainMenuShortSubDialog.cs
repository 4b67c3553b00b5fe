/// <summary>
/// The shop panel behind the Short tab; everything else is inherited.
/// </summary>
public class MainMenuShortSubDialog : MainMenuShopSubDialog
{
    public MainMenuShortSubDialog() : base(MainMenuDialog.SubDialogType.Short)
    {
    }
}
