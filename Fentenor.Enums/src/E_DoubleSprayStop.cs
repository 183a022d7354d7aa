namespace Fentenor.Enums
{
	/// <summary>
	/// None is 0, so an unset reference is never used for a spray stop.
	/// </summary>
	public enum E_DoubleSprayStop
	{
		None = 0,			//signals that reference should not be used for sprayStop (since it has no potential impact to flightmode selection/non-ag)
		Intersection,		//spray continues on same track until
		Termination,		//spray continues on next track until object termination point is reached
		PaintStop,
	}
}
