// Stand-in for the GBNHZshow ad SDK: Show prints the placement it is asked for and shows no ad.
public class GBNHZshow
{
    public static readonly GBNHZshow Instance = new GBNHZshow();

    public void Show(string placement) => System.Console.WriteLine("ad placement: " + placement);
}
