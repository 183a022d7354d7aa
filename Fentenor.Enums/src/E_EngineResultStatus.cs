namespace Fentenor.Enums {

	/// <summary>
	///   Used for Calc Engine result when we find a changed invalid, and when a result is invalid that has passed verification
	/// </summary>
	public enum E_EngineResultStatus {
		/// <summary>
		/// Valid is 0 and is the default.
		/// </summary>
		Valid = 0,
		Invalid,
		SimulatorEmpty,
		Good = Valid,
		OK = Valid,
		Okay = Valid,
	}
}
