/// <summary>
/// The shop panel behind the Glove tab; everything else is inherited.
/// </summary>
public class MainMenuGloveSubDialog : MainMenuShopSubDialog
{
    public MainMenuGloveSubDialog() : base(MainMenuDialog.SubDialogType.Glove)
    {
    }
}
