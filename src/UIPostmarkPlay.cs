/// <summary>
/// A stamp: Play drops it from three times its size onto the page; reversed, it lifts off.
/// </summary>
public class UIPostmarkPlay : UIFishStrengthPlay
{
	protected override float PopScale { get { return 3f; } }
}
