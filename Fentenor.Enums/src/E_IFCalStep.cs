namespace Fentenor.Enums
{
    /// <summary>
    /// Each step names the calibration command whose reply is still pending; NA at 0 means none is
    /// pending.
    /// </summary>
    public enum E_IFCalStep : int
    {
        NA = 0,             //Not used
        GatePosition,       //Pending E_CommCommand.CAL_GATE_POSITION cmd reply
        Coils,              //Pending E_CommCommand.CAL_COILS cmd reply
        MinCurrents,        //Pending E_CommCommand.CAL_MIN_CURRENTS cmd reply
        RateGains,          //Pending E_CommCommand.CAL_RATES cmd reply
        ConfigTest,         //Pending E_CommCommand.CAL_CONFIG cmd reply
        FULL_OPEN_TUNING,
        HALF_OPEN_TUNING,
        CLOSED_TUNING,
        OVER_CLOSED_TUNING,
    }
}
