/// <summary>
/// A row of Resources/Content/Boxer: a boxer's portrait and properties.
/// </summary>
[System.Serializable]
public class BoxerContent
{
    public int Id;
    public string IconPath;
    public int Vitality;
    public int Strength;
    public int Stamina;
    public int Speed;
}
