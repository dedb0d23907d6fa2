// Stand-in for the UnityDeeplinks plug-in: no deep link reaches this machine.
public static class UnityDeeplinks
{
    public static void CheckDeeplinks()
    {
    }
}
