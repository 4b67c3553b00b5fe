/// <summary>
/// The current match: its type, whether it has started, and leaving it.
/// </summary>
public class CompetitionManager : MonoSingleton<CompetitionManager>
{
    private bool _easyTouchIsOn;
    private CompetitionType _competionType;
    private bool _isStart;

    public CompetitionType CompetionType
    {
        get { return _competionType; }
        set { _competionType = value; }
    }

    public bool IsStart
    {
        get { return _isStart; }
        set { _isStart = value; }
    }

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
        _isStart = false;
        SaveDataManager.Instance.JsonSaveData.ClubTotalCount++;
        SaveDataManager.Instance.StarBoxerInfo.TotalCount++;
        SaveDataManager.Instance.Save();
        PlayerDataManager.Instance.AddDefeatNum();
    }
}
