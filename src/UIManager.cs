using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the canvas every dialog is placed under, kept across scenes, and every dialog made so far.
/// </summary>
public class UIManager : MonoSingleton<UIManager>
{
    public enum UIDialogType
    {
        MainMenuDialog,
        ClockInDialog,
        ClubInfoDialog,
        RankAwardInfoDialog,
        BuyTipDiaLog,
        MakeSureDialog,
        CurtainDialog,
        MatchDialog,
        PauseDialog,
        ReadyDialog,
        TipsDialog,
        EvaluationDialog,
        SuperPackageOrAdvDialog,
        VipDialog,
        ZombieDialog,
    }

    public Dictionary<UIDialogType, BaseDialog> DicDialogs = new Dictionary<UIDialogType, BaseDialog>();

    public Transform CanvasTran
    {
        get { return transform; }
    }

    /// <summary>
    /// Hides every visible dialog but the one given, as a scene change does.
    /// </summary>
    public void HideAllDialogs(BaseDialog except)
    {
        foreach (BaseDialog dialog in new List<BaseDialog>(DicDialogs.Values))
        {
            if (dialog != except && dialog.IsVisble)
            {
                dialog.Hide();
            }
        }
    }
}
