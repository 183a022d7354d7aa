using System.ComponentModel;
using Fentenor.Languages;

namespace Fentenor.Enums
{
    /// <summary>
    /// Edit/calibrate mode 
    /// </summary>
    public enum E_TLElectricGateEditCalMode
    {
        /// <summary>
        /// mode is off
        /// </summary>
        Off = 0,
        /// <summary>
        /// currently editing
        /// </summary>
        Editing,
        /// <summary>
        /// currently trying to save
        /// </summary>
        Saving,
        Full,
        Calibrating,
    }

    /// <summary>
    /// The various ways the electric gate can jam
    /// </summary>
    public enum E_TLElectricGateJamMode
    {
        /// <summary>
        /// Both modes use shared display texts rather than gate-specific ones.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Screen_Auto)]
        Auto = 0,
        [LocalizedDescription(StringID.Global_Text_Manual)]
        Manual = 1,
        Reverse = 2,
        OLD_RX_DLL23_SETTINGS = 3,
        NEW_RX_DLL24_SETTINGS = 4,
        CommandedClosed = 5,
    }

    /// <summary>
    /// The latching state of the gate
    /// </summary>
    public enum E_TLElectricGateLatchAndResetState
    {
        /// <summary>
        /// None is 0, so a default-initialised field reads as not latching.
        /// </summary>
        None = 0,
        AttemptingLatch,
        FailedLatch,
        Latch,
        Resetting = AttemptingLatch,
    }

    /// <summary>
    /// The allowed states of the machine
    /// </summary>
    public enum E_TLElectricGateMachineState
    {
        /// <summary>
        /// The Dummy entries hold positions 5 to 9 so that NotArmed and the states after it keep
        /// their numbers; removing one shifts every later value.
        /// </summary>
        [LocalizedDescription(StringID.Enum_State_Initialization)]
        Init = 0,                      //Machine start-up
        [LocalizedDescription(StringID.Enum_State_MessageWaiting)]
        MessageWaiting,        //Awaiting acknowledgment after sending a message
        [LocalizedDescription(StringID.Enum_State_Ready)]
        Ready,                 //Machine Ready for any command
        [LocalizedDescription(StringID.Enum_State_FreeMovement)]
        FreeMovement,          //Interrupting upon joystick override
        [LocalizedDescription(StringID.Enum_State_ActiveMovement)]
        ActiveMovement,        //Currently in motion as a result of a previous command
        /// <summary>
        /// Dummy entries use plain English descriptions, so they are never localized.
        /// </summary>
        [DescriptionAttribute("Dummy1")]
        Dummy1,                    //Dummy
        [DescriptionAttribute("Dummy2")]
        Dummy2,                    //Dummy
        [DescriptionAttribute("Dummy3")]
        Dummy3,                    //Dummy
        [DescriptionAttribute("Dummy4")]
        Dummy4,                    //Dummy
        [DescriptionAttribute("Dummy5")]
        Dummy5,                    //Dummy
        [LocalizedDescription(StringID.Enum_State_NotArmed)]
        NotArmed,              //This is the default after system power-up.  To progress it is watching (auto-arm) the RCI speed comparison
        [LocalizedDescription(StringID.Enum_State_ManualOverride)]
        ManualOverride,        //interrupting upon the using pushing the up-down buttons to overide gate open or close position
        [LocalizedDescription(StringID.Enum_State_BadCalibration)]
        BadCal,                //Indication that the internal check of gate position against calibration position limit, over/under fail
        [LocalizedDescription(StringID.Enum_State_JamDetected)]
        JamDetected,           //Jam detected by triggering of gate current and gate movement limits.
        /// <summary>
        /// Unknown is last by position; a state added before it changes its value.
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Unknown)]
        Unknown,
        NotConnected,
        Calibration,
        Running,
        ManualOpMode,
    }

    /// <summary>
    /// The simple op modes for the gate
    /// </summary>
    public enum E_TLElectricGateOpMode
    {
        /// <summary>
        /// Off is 0 and the default; None is -1 and has no description, so it never gets display
        /// text.
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_Off)]
        Off = 0,
        [LocalizedDescription(StringID.Enum_Gate_OpenGate)]
        OpenGate,
        [LocalizedDescription(StringID.Enum_Gate_CloseGate)]
        CloseGate,
        [LocalizedDescription(StringID.Enum_Gate_OpenGateTorque)]
        OpenWithOverride,
        [LocalizedDescription(StringID.Enum_Gate_CloseGateTorque)]
        ClosedWithOverride,
        [LocalizedDescription(StringID.Enum_Gate_ManualAssistMode)]
        ManualAssist,
        [LocalizedDescription(StringID.Enum_Gate_HoldPosition)]
        HoldPosition,
        [LocalizedDescription(StringID.Enum_Gate_Calibration)]
        Calibration,
        [LocalizedDescription(StringID.Enum_Gate_OverrideRecovery)]
        OverrideRecovery,
        /// <summary>
        /// None sits outside the 0-based run, so adding a member after OverrideRecovery does not
        /// change its value.
        /// </summary>
        None = -1,
        Test = 9,
        EndOfSwath = 10,
        FreeFlow = 11,
        GPSFeedback = 12,
        CruiseControl = 13,
        Regeneration = 14,
        Automatic = 15,
        Disengaged = 16,
        Idle = 17,
        HoldForTemp = 18,
        STATIC = 19,
        LevelOpening = 20,
        Neutral = 21,
        ManualTrim = 22,
        ManualOn = 23,
        AdvEcoFlow = 24,
        [LocalizedDescription(StringID.Enum_Gate_OpenGate)]
        Open = OpenGate,
    }

    /// <summary>
    /// if the gate is secured from motion
    /// </summary>
    public enum E_TLElectricGateSecurityState
    {
        /// <summary>
        /// These descriptions are fixed English text, not localized.
        /// </summary>
        [DescriptionAttribute("Secured")]
        Secured = 0,
        [DescriptionAttribute("Unsecured")]
        Unsecured,
        [DescriptionAttribute("Security Switch Overridden by Groundspeed")]
        Override
    }

    /// <summary>
    /// Only the indirect gate has a localized name; the direct entry's description is fixed English
    /// text.
    /// </summary>
    public enum E_TLElectricGateType
    {
        // The current production version that has a Fentenor Computer Controller that Communicates over CAN
        [LocalizedDescription(StringID.Enum_Gate_TLElectricGate)]
        IndirectTLElectricGate = 0,
        // This will be the TL Electric Gate that will be Fentenor CAN Controller 
        // Controlled Directly over R232->SLCAN
        [DescriptionAttribute("TL Electric Gate--Future Direct SLCAN Connection")]
        DirectTLElectricGate,
        Other,
        G4TLEG,
    }

    /// <summary>
    /// Warnings the gate is broadcasting us
    /// </summary>
    public enum E_TLElectricGateWarnings
    {
        /// <summary>
        /// Values 1 to 11 and 201 to 209 form two separate ranges; a gap lies between them, so a
        /// value in it matches no member.
        /// </summary>
        [LocalizedDescription(StringID.Global_Text_None)]
        None = 0,
        [LocalizedDescription(StringID.Enum_Warning_MotorOverload)]
        ThermalOverload = 1,
        [LocalizedDescription(StringID.Enum_Warning_MotorExcessCurrent)]
        ExcessCurrent = 2,
        [LocalizedDescription(StringID.Enum_Warning_RAMTestFailure)]
        RAMTestFailure = 3,
        [LocalizedDescription(StringID.Enum_Warning_EEPROMCommFailure)]
        EEPROMCommunicationsFailure = 4,
        [LocalizedDescription(StringID.Enum_Warning_AppCRCError)]
        ApplicationCRCError = 5,
        [LocalizedDescription(StringID.Enum_Warning_MfgDataCRCError)]
        ManufacturingDataCRCError = 6,
        [LocalizedDescription(StringID.Enum_Warning_TempWarning110)]
        TemperatureWarning = 7,
        [LocalizedDescription(StringID.Enum_Warning_BootAttemptCountError)]
        BootAttemptCountError = 8,
        [LocalizedDescription(StringID.Enum_Warning_GateDriverCommError)]
        GateDriverCommunicationError = 9,
        [LocalizedDescription(StringID.Enum_Warning_GateDriverWatchdogError)]
        GateDriverWatchdogError = 10,
        [LocalizedDescription(StringID.Enum_Warning_GateDriverReportedError)]
        GateDriverReportedError = 11,
        /// <summary>
        /// Values from here on start at 201, so a new warning needs an explicit value, not position
        /// numbering.
        /// </summary>
        [LocalizedDescription(StringID.Enum_Warning_ContingencyMode)]
        ContingencyMode = 201,
        [LocalizedDescription(StringID.Enum_Warning_EncoderMalfunction)]
        EncoderMalfunction = 202,
        [LocalizedDescription(StringID.Enum_Warning_VoltageHighError)]
        VoltageHighError = 203,
        [LocalizedDescription(StringID.Enum_Warning_VoltageLowError)]
        VoltageLowError = 204,
        [LocalizedDescription(StringID.Enum_Warning_EncoderReportedError)]
        EncoderReportedError = 205,
        [LocalizedDescription(StringID.Enum_Warning_EncoderVarianceError)]
        EncoderVarianceError = 206,
        [LocalizedDescription(StringID.Enum_Warning_AbsPositionSensorError)]
        AbsolutePositionSensorError = 207,
        [LocalizedDescription(StringID.Enum_Warning_TorqueSensorRangeError)]
        TorqueSensorRangeError = 208,
        [LocalizedDescription(StringID.Enum_Warning_TorqueSensorLinearityError)]
        TorqueSensorLinearityError = 209,
    }
}
