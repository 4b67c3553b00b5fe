/// <summary>
/// The current match: its type, whether it has started, and leaving it.
/// </summary>
public class CompetitionManager : MonoSingleton<CompetitionManager>
{
    private bool _easyTouchIsOn;

    public CompetitionType CompetionType { get; set; }

    public bool IsStart { get; set; }

    /// <summary>
    /// Turns the fight's touch input on or off.
    /// </summary>
    public void SwitchEasyTouch(bool isOn)
    {
        _easyTouchIsOn = isOn;
    }

    /// <summary>
    /// Ends the match as a loss: the club and the star boxer count one more match without a win.
    /// </summary>
    public void Surrender()
    {
        IsStart = false;
        SaveDataManager.Instance.JsonSaveData.ClubTotalCount++;
        SaveDataManager.Instance.StarBoxerInfo.TotalCount++;
        SaveDataManager.Instance.Save();
        PlayerDataManager.Instance.AddDefeatNum();
    }
}
