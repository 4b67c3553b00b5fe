/// <summary>
/// A saved boxer: its content id and its match record.
/// </summary>
[System.Serializable]
public class JsonBoxerInfo
{
    public int BoxerId;
    public int WinCount;
    public int TotalCount;
}
