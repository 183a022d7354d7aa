namespace Fentenor.Enums {
	//used inside PL/PM only to tell the handling routine why it was called.  Mode change logic is oriented around outside vs inside polygon, but different conditions can exist regardless of top
	public enum E_FlightModeAction {
		UserChangedSavedFlightMode = 0,			//user selected a specific mode after we set to default
		UserGotoPin,			//user hit "gotopin" and we have made the decision to change to Goto Pin mode
		None,					//used anytime we recalculate but we are not changing modes
		JobOrPolygonChanged,	//polygon changed, and we had data that was previously saved to the GPP file (i.e., it was not from the set of "defaults")
		UserSelectedApplication, //user tapped application mode
		EnteredPolygonCircle,	//if the user is in outside inside mode we allow drift away if not in ferrying mode (can't use fuel with no products on the aircraft)
		ExitedPolygonCircle,	//allow drift away
		UserSelectedLanding,	//user tapped landing
		EnteredHomeCircle,		//can be only be set for flying (ie if they tap flying and home and they are in homecircle then we still set to landing. the UserSelectedFlying event will still set mode to Transit because flying may be ferrymode)
		UserSelectedGround,		//user tapped Ground
		SpeedBelowGroundThreshold,	//below applicable ground speed
		UserSelectedTakeoff,		//user tapped workmode
		SpeedAboveTakeoffThreshold,	//above applicable takeoff speed
		UserSelectedGoPoly,			//user tapped goPoly
		SpeedAboveFlyingThreshold,	//above applicable takeoff speed
		EnteredPinCircle,			//called to update WorkMode if Flight Mode is PinFerrying
		ExitedPinCircle,			//called to update WorkMode if Flight Mode is PinFerrying
	}
}
