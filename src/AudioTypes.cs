/// <summary>
/// The clips the game plays. Each is an asset of the AUDIO bundle with the same name.
/// </summary>
public enum AudioTypes
{
    Loader,
    Ambient,
    Dig,
    Talk
}
