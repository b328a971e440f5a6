/// <summary>
/// One report of the reel: whether it is held, and how far it turned since the last report.
/// </summary>
public class ReelEvent
{
	public bool Holding;
	public bool Rotating;
	public bool Clockwise;
	// Degrees turned, always positive; Clockwise gives the direction.
	public float PerFrameAngleDiff;
	// Whole clockwise turns since the reel was reset.
	public int RotateNum;
	// Set on the report that completes a whole turn made by the player, which charges a reel rush.
	public bool IsRotation_T_ReelRush;
}
