/// <summary>
/// A saved rival club: name, rank score and art.
/// </summary>
[System.Serializable]
public class JsonEnemyClubInfo
{
    public string Name;
    public int Score;
    public string LogoIconPath;
    public string ColorPath;
}
