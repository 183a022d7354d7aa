namespace Fentenor.Enums {
	/// <summary>
	/// Numbers are fixed ids, and the trailing comments give the type and unit of each one. Values
	/// 0, 1 and 9 to 11 are unassigned.
	/// </summary>
	public enum E_DataFromFalconForLightbar {

		SwathNumberAbsolute = 2,        // short, abs swath counter (clears after each spray flight) Not used by lightbar
		TotalArea = 3,                  // float, acres
		SwathNumberRelative = 4,        // short, relative swath number (swath counter + offset)
		LiquidHopperRemaining = 5,      // float, gallons remaining in hopper
		GuidanceDistance = 6,           // short, feet
		GuidanceTime = 7,               // short, seconds
		GuidanceBearing = 8,            // short, bearing 0-359/Used by lightbar
		/// <summary>
		/// Values are scaled integers, so a stored 450 stands for 45.0 mph.
		/// </summary>
		DryGateBaseSpeed = 12,          // short, 0.1mph NOT USED BY LIGHTBAR
		/// <summary>
		/// Values are in thousandths, so 1500 stands for 1.5 rev/s.
		/// </summary>
		DryGateEverySpeed = 13,         // short, 0.001rev/s NOT USED BY LIGHTBAR
		SwathWidth = 14,                // float, feet
		/// <summary>
		/// Values are in tenths of the selected unit, so 125 stands for 12.5 lbs when pounds is
		/// selected.
		/// </summary>
		DryHopperRemaining = 15,        // float, 0.1 of unit selected (lbs, cuft, etc)
		DailyArea = 16,                 // float acres
		PatternArea = 17,               // float acres
		TotalTime = 18,                 // short minutes
		DailyTime = 19,                 // short minutes
		PatternTime = 20,               // short minutes
		JobArea = 21,					// float acres
		JobTime = 22,					// short minutes

		MeterateTargetTach = 23,        // short, 0.1rpm NOT USED BY LIGHTBAR
		MeterateTargetRotor = 24,       // short, 0.001rev/s NOT USED BY LIGHTBAR
		MeterateBaseSpeed = 25,         // short, 0.1mph NOT USED BY LIGHTBAR
		MeterateEverySpeed = 26,        // short, 0.001rev/s NOT USED BY LIGHTBAR
		MeterateMotorVoltage = 27,      // unsigned char, 0.1v NOT USED BY LIGHTBAR
		/// <summary>
		/// This is a bit field, so a value of 5 means bit 0 and bit 2 are set: active and manual
		/// mode.
		/// </summary>
		MeterateActiveState = 28,       // active (bit0), calibration (bit1), manual mode (bit2), bit 3 meterate is controlling flow data from manual adjustments (not implemented) NOT USED BY LIGHTBAR

		DailyLoads = 29,					// short
		TotalLoads = 30,					// short

		/// <summary>
		/// Values are in tenths of a degree, so 1234 stands for 123.4 degrees.
		/// </summary>
		GPSHeading = 31,					// short, 0.1 degrees NOT USED BY LIGHTBAR
		DryFlowRate = 32,					// dry flow rate NOT USED BY LIGHTBAR
		DryGateLevels = 33,					// NOT USED BY LIGHTBAR
		/// <summary>
		/// Ids from 34 on have no unit comment.
		/// </summary>
		DailyVolumeLiquid = 34,
		DailyWeightDry = 35,
		JobVolumeLiquid = 36,
		JobWeightDry = 37,
		PatternVolumeLiquid = 38,
		PatternWeightDry = 39,
		TotalVolumeLiquid = 40,
		TotalWeightDry = 41,
		SwathVolumeLiquid = 42,
		SwathWeightDry = 43,
		SwathHeading = 44,
		LoadArea = 45,

	}
}
