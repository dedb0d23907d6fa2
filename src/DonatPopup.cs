/// <summary>
/// A Singleton component whose constructor points Instance at each new object.
/// </summary>
public class DonatPopup : Singleton<DonatPopup>
{
    public DonatPopup()
    {
        Instance = this;
    }
}
