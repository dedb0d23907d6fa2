/// <summary>
/// A Singleton component whose constructor points Instance at each new object.
/// </summary>
public class PlayerController : Singleton<PlayerController>
{
    public PlayerController()
    {
        Instance = this;
    }
}
