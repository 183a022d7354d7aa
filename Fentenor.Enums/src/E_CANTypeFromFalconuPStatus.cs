using System;
using System.Linq;

namespace Fentenor.Enums
{
    /// <summary>
    /// Enumerates the sub types of data for the Status CAN Type from the Falcon uP 
    /// 
    /// Definitions:
    /// One of the includes "Display FB" - Display Feedback, this is the current through display feedback coil
    /// One of the includes  "Display FV" - Display Feedback, this is the voltage through display feedback coil
    /// </summary>
    public enum E_CANTypeFromFalconuPStatus
    {
        //Temperatures
        TempDCDC = 1,
        /// <summary>
        /// Counting starts at 1 through TempDCDC, so Humidity is 6.
        /// </summary>
        TempLEDs,
        TempSerializer,
        TempGPS,
        TempHumidity,
        Humidity,

        //Voltages & Currents
        GPSVoltage,
        GPSCurrent,
        Ext1Voltage,
        Ext1Current,
        Ext2Voltage,
        Ext2Current,
        COMMVoltage,
        COMMCurrent,
        SBCVoltage,
        SBCCurrent,
        DisplayVoltage,
        DisplayCurrent,
        _12V_Voltage  ,
        _12V_Current,
        _3_3_VVoltage,
        _3_3_VCurrent,
        _5V_Voltage,
        _5V_Current,
    }
}
