/*
 * Runs the battle panel. The competition button is wired at bind time, and every Show marks the
 * Play tab in the main menu. A click checks money before energy. Only when both are enough does it
 * pass the costs to PlayerDataManager, set the match type to General and show the match dialog.
 * Nothing is taken from SaveDataManager here.
 */
using UnityEngine.UI;

/// <summary>
/// The battle panel. Its competition button starts match-making when the player can pay the match.
/// </summary>
public class MainMenuPlaySubDialog : MainMenuSubDialog
{
    private const int COMPETITION_COST_MONEY = 50;
    private const int COMPETITION_COST_ENERGY = 2;

    private Button _btnCompetition;

    public override void BindSubDialog(UnityEngine.GameObject root)
    {
        base.BindSubDialog(root);
        _btnCompetition = root.transform.Find("BtnCompetition").GetComponent<Button>();
        _btnCompetition.onClick.AddListener(() => { OnBtnClick(_btnCompetition); });
    }

    public override void Show()
    {
        base.Show();
        MainMenuDialog.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Play);
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnCompetition)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Money is checked first: 40 coins gives the money tip whatever the energy, while 60
            // coins with 1 energy gives the energy tip.
            if (SaveDataManager.Instance.Money < COMPETITION_COST_MONEY)
            {
                TipsDialog.Instance.BuyMoneyTips();
            }
            else if (SaveDataManager.Instance.Energy < COMPETITION_COST_ENERGY)
            {
                TipsDialog.Instance.BuyEnergyTips();
            }
            else
            {
                PlayerDataManager.Instance.SetCompetitionCost(COMPETITION_COST_MONEY, COMPETITION_COST_ENERGY);
                // Called after SetCompetitionCost with the same 50-coin entry.
                PlayerDataManager.Instance.CalculWinMoney(COMPETITION_COST_MONEY);
                CompetitionManager.Instance.CompetionType = CompetitionType.General;
                MatchDialog.Instance.Show();
            }
        }
    }
}
