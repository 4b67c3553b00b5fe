/// <summary>
/// The kind of match; the play panel's competition button sets General.
/// </summary>
public enum CompetitionType
{
    General,
    Practice,
}
