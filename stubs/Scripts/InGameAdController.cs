// Stand-in for the in-game ad service, which is not rebuilt: no ad is loaded.
public static class InGameAdController
{
    public static void Load()
    {
    }
}
