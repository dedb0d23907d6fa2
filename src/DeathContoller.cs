public class DeathContoller : Singleton<DeathContoller>
{
    /// <summary>
    /// The saved row that holds 1 once the dog has died.
    /// </summary>
    public const int DEATH_ID = 5300;

    public DeathContoller()
    {
        Instance = this;
    }

    public bool IsAlive
    {
        get { return !IsDeathStatic(); }
    }

    /// <summary>
    /// Read from the saved row, so it holds before Main and its DeathContoller exist.
    /// </summary>
    public static bool IsDeathStatic()
    {
        DBParametrData data = DBController.Instance.GetParamData(DEATH_ID, 0);
        return data != null && data.IntValue == 1;
    }
}
