/// <summary>
/// Marker for the splash manager; FishingModuleManager only holds it.
/// </summary>
public interface ISplashManager
{
}
