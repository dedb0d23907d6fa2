// Stand-in for the in-app store, which is not rebuilt: the store opens with nothing bought.
public class Purchaser
{
    public static readonly Purchaser Instance = new Purchaser();

    public void InitializePurchasing()
    {
    }
}
