/// <summary>
/// A recipe and the craft type of the station that makes it.
/// </summary>
[System.Serializable]
public class Recipe
{
    public string CraftType;
    public string Name;
}
