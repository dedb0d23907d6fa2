public class SleepController : Singleton<SleepController>
{
    public static bool SleepDogAfterLoad;

    public bool IsSleeping { get; private set; }

    public SleepController()
    {
        Instance = this;
    }

    /// <summary>
    /// Ends a sleep that a location switch held. With sleepAgain the dog goes on sleeping.
    /// </summary>
    public void FinishBlockedSleep(bool sleepAgain)
    {
        IsSleeping = sleepAgain;
    }
}
