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
    }
}
