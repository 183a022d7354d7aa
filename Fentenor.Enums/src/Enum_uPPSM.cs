using System;
using System.ComponentModel;

namespace Fentenor.Enums
{
    /// <summary>
    /// State machine for controlling updates to the Display from the pilot app
    /// </summary>
    public enum E_uPProgrammingState
    {
        /// <summary>
        /// None is 0 and the default; the states after it are positional, so their order is their
        /// value.
        /// </summary>
        None = 0,
        // When ready to program
        NeedSendGotoBootLoader,
        NeedToPowerOff, // after SPG_SYSTEM_65_81_Binary (GOTOBOOTLOADER) command
        WaitingPowerOff, // state will remain in waiting power off until the display is seen Powering off.
        NeedToPowerOn, // after Power Off then freeze the display
        WaitingPowerOnAck,// state will remain in waiting power off until the display is seen Powering off.
        WaitingBootLoaderAck, // ACK not defined, move to Programmer State after recieving first block write response
        InBootLoader, // This is where we are after ACK of GotoBootloader command, we can now erase the flash
        WaitingErasedAck,
        Erased,
        WaitSendDataAck,
        DataReceived,
        NeedStartProgram,
        WaitingStartProgramAck, // Waitng for Ihex PROGRAM_START_FORCED Response
        ProgramStarted, // This is where we are after ACK of Program_Start
        Finished,//This is where we are after the display is Programmed and restarted
        /// <summary>
        /// Failed and Cancelled come after Finished; a new step inserted before them renumbers all
        /// three.
        /// </summary>
        Failed,
        Cancelled,
        SendRom,
        AwaitingResponseToRequestPowerOnInBootloader,
        SendFinalChecksum,
        Idle,
        Disabled,
        uP_PROGRAMMING_ERASING,
        uP_PROGRAMMING_GOING_BL,
        uP_PROGRAMMING_RESET_GPS,
        uP_PROGRAMMING_RESET_GPS2,
        uP_PROGRAMMING_RESET_GPS3,
        uP_PROGRAMMING_RESET_GPS4,
        uP_PROGRAMMING_GOING_BL2,
        uP_PROGRAMMING_ERASING_WAIT,
        uP_PROGRAMMING_PROGRAMMING_DATA,
        uP_PROGRAMMING_PROGRAMMING_DATA_WAIT,
        uP_PROGRAMMING_PROGRAMMING_DATA4,
        uP_PROGRAMMING_IDLE,
        uP_PROGRAMMING_RUN_PROGRAM,
        uP_PROGRAMMING_DONE,
        uP_PROGRAMMING_BOOT_TIMEOUT,
        uP_PROGRAMMING_ERASED_TIMEOUT,
        uP_PROGRAMMING_DATA_TIMEOUT,
        uP_PROGRAMMING_DATA_TIMEOUT2,
        NoProgrammingStarted,
        ProgrammingVerified,
        ReadyToCheckApplication,
        ReadyToStartApplication,
        Ack2WaitingForStartProcedureS0,
        Ack2WaitingForBlockACKOfS0,
        Ack2WaitingForReceivedSRecS0,
        Ack2WaitingForReceivedACKOfS0,
        FlashWaitingForStartProcedureS0,
        FlashWaitingForBlockACKOfS0,
        FlashWaitingForReceivedSRecS0,
        FlashWaitingForReceivedACKOfS0,
        W1WaitingForStartProcedureS0,
        W1WaitingForBlockACKOfS0,
        W1WaitingForReceivedSRecS0,
        W1WaitingForReceivedACKOfS0,
        AwaitingResponseToInitBootloader = uP_PROGRAMMING_GOING_BL2,
        SendEraseMemory = uP_PROGRAMMING_ERASING,
        AwaitingResponseToSendEraseMemory = uP_PROGRAMMING_ERASING_WAIT,
        SendProgramData = uP_PROGRAMMING_PROGRAMMING_DATA,
        AwaitingResponseToSendProgramData = uP_PROGRAMMING_PROGRAMMING_DATA_WAIT,
        WaitingToSendSubsequentProgram = uP_PROGRAMMING_PROGRAMMING_DATA4,
        AwaitingResponseToSendJumpProgram = uP_PROGRAMMING_DONE,
    }

    /// <summary>
    /// None is 0 and the default, shown as not selected.
    /// </summary>
    public enum E_uPToProgram
    {
        [DescriptionAttribute("Not Selected")]
        None = 0,
        [DescriptionAttribute("IMU IRS")]
        IRS,
        [DescriptionAttribute("GPS GIU")]
        GIU,
        [DescriptionAttribute("IMU CPS")]
        CPS,
        uP22260,
        uP38018,
        uP22046,
        BOTH,
        BATTERY,
        OPERATIONAL,
        FALCON,
        LIGHTBAR,
        SEQUOIA,
        [DescriptionAttribute("IMU CPS")]
        uP_FALCON = CPS,
    }

    // this should match master's documentation
    public enum e_uPPowerSubSystem
    {
        /// <summary>
        /// Values are positional and match the numbers in the trailing comments, so reordering
        /// breaks that match.
        /// </summary>
        SBC, //  0 = SBC subsystem
        Display,  // 1 = Display subsystem
        GPS, // 2 = GPS subsystem
        Ext1, // 3 = Ext 1 subsystem
        Ext2, // 4 = Ext 2 subsystem
        IMU_Reset, //  5 = IMU reset pin (not a full subsystem)
        POWER_SS_GPS = GPS,
        POWER_SS_ReStart_IMU = IMU_Reset,
    }

    public enum e_uPPowerSubSystemAction
    {
        /// <summary>
        /// NoAction relies on position 0; reordering changes the action values.
        /// </summary>
        NoAction, // Explicit 0 = No Action
        PowerOn, // 1 = Power on the subsystem (relay pin is off)
        PowerOff, // 2 = Power off the subsystem (relay pin is on)
        Restart, // 3 = Power off, wait 5 seconds, Power on
        POWER_SS_TurnOn = PowerOn,
        POWER_SS_TurnOff = PowerOff,
    }
}
