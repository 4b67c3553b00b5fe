/// <summary>
/// The shop panel behind the Boxer tab; everything else is inherited.
/// </summary>
public class MainMenuBoxerSubDialog : MainMenuShopSubDialog
{
    public MainMenuBoxerSubDialog() : base(MainMenuDialog.SubDialogType.Boxer)
    {
    }
}
