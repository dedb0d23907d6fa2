using ExEvent;

/// <summary>
/// The events of a location's load. BackgroundController listens to InitByLocation, MapController to OnLoad
/// and PausePanel to OnFinishLoad.
/// </summary>
public class ApplicationEvents
{
    public enum FinishFailReasons { None, NoManifest }

    public class InitByLocation : GameEvent<InitByLocation> { }

    public class OnLoad : GameEvent<OnLoad> { }

    public class OnFinishLoad : GameEvent<OnFinishLoad> { }
}
