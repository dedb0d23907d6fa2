/// <summary>
/// The platforms a location version can target; Google Play is the only one.
/// </summary>
public enum Platforms
{
    GOOGLE_PLAY
}
