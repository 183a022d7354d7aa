
namespace Fentenor.Enums
{
    public enum E_IFCalibrationState : int
    {
        /// <summary>
        /// Each value covers every stage before it as well, so a greater value means more
        /// calibration is done and Complete is 5.
        /// </summary>
        [LocalizedDescription("Enum_IF_NotCalibrated")]                               None,  //  Not Calibrated
        [LocalizedDescription("Enum_IF_PositionComplete")]                                     GatePosition, // Position
        [LocalizedDescription("Enum_IF_PositionCoilsComplete")]                                     Coils,        // Position + coils detent done
        [LocalizedDescription("Enum_IF_PositionCoilsCurrComplete")]                                     MinCurrents,  // Position + coils + minimum currents
        [LocalizedDescription("Enum_IF_PositionCoilsCurrGainsComplete")]                                     RateGains,    // Position + coils + minimum currents + rate gains
        [LocalizedDescription("Enum_IF_CalibrationComplete")]                                     Complete,     // Fully Calibrated
    }
}
