/// <summary>
/// The place's scenery in the fishing scene; IsNight is set on the scene object.
/// </summary>
public class PlaceManager : Singleton<PlaceManager>
{
	public bool IsNight;
}
