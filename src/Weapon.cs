/// <summary>
/// One weapon's ammunition: the rounds in the magazine, and the spare magazines with their size.
/// </summary>
[System.Serializable]
public class Weapon
{
    public int bulletsInMag;
    public int bulletsMag;
    public int bulletsMagSize;
}
