namespace Fentenor.Enums
{
	/// <summary>
	/// None is 0, so a reference with no setting is never used for a spray start.
	/// </summary>
	public enum E_DoubleSprayStart
	{
		None = 0,			 //signals that reference should not be used for spraySTART (since it has no potential impact to flightmode selection/non-ag)
		Intersection,		//requires IntersectionPosition to be set within 2 feet of pline defined by overlap & wtd track pointing towards spray area
		Termination,		//requires straightline to home with start/stop either side of poly (either side of previous track?) and first sprayarea/track to the right
		PaintStart			//requres a pline from sprayarea back towards the home -OR- a predefined point by mapping with the first sprayarea/track to the right of the homeline
	}
}
