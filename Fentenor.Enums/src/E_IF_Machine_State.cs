using System.Linq;

namespace Fentenor.Enums
{
    public enum E_IF_Machine_State : int
    {
#region IF MACHINE STATES
        /// <summary>
        /// The numbers must match the state codes the controller sends, since each trailing comment
        /// gives the value as received.
        /// </summary>
        [LocalizedDescription("Enum_State_Initialization")]                Init = 0,                //0 System waking up and performing startup tasks.
        [LocalizedDescription("Enum_State_SelfTest")]                      Self_Test,               //1 CANOpen module valve open, close, min flow test.
        [LocalizedDescription("Enum_State_SelfTestError")]                 Error_Self_Test,         //2 Self-test failed.
        [LocalizedDescription("Enum_State_LiquidConfiguration")]                     Liquid_Configuration,    //3 Liquid calibration in progress.
        [LocalizedDescription("Enum_State_DryConfiguration")]                Dry_Configuration,       //4 Dry calibration in progress.
        /// <summary>
        /// The working modes, 5 to 8, are the states the trailing comments mark green.
        /// </summary>
        [LocalizedDescription("Enum_State_LiquidMode")]                      Liquid_Mode,             //5 Cal is done; primary flow controlled.  System is working. Green.
        [LocalizedDescription("Enum_State_DualLiquidMode")]                    Liquid_Dual_Mode,        //6 Cal is done; dual flow controlled.  System is working. green.
        [LocalizedDescription("Enum_State_LiquidHopperFlowmeterMode")]                 Liquid_Hopper_Meter_Mode,//7 Hopper flowmeter; flow is controlled. System is working; green.
        [LocalizedDescription("Enum_State_DryMode")]              Dry_Operation_Mode,      //8 Dry system is operating. Solenoid control is active. Green.
        [LocalizedDescription("Enum_State_Bypass")]                      Bypass,                  //9 Bypass switch is closed. Flow monitoring suspended.
        [LocalizedDescription("Enum_State_BypassRecovery")]                Bypass_Recovery,         //10 Preliminary system checks after bypass switch opens.
        [LocalizedDescription("Enum_State_ValveTest")]                      Valve_Test,              //11 Manual valve testing and diagnostics performed by user.
        /// <summary>
        /// This state needs a restart to leave it, according to its comment.
        /// </summary>
        [LocalizedDescription("Enum_State_LiquidSensorFailure")]           Liquid_Sensor_Fail,      //12 Sensor or valve response failure has occured and some or all functions are suspended. Restart required. Red.
        [LocalizedDescription("Enum_State_DrySystemNotArmed")]                Dry_Not_Armed,           //13 The dry system need to be armed in order to use it.  Update DB bin in Main Board Settings - pg6 
        [LocalizedDescription("Enum_State_DrySecuritySwitchOverride")]              Dry_Security_Override,   //14 Used to show that the security switch has been overridden in Dry Settings, Sensor Select Tab - pg6
        /// <summary>
        /// Unknown at 15 stands for any state code the device sends that is not listed above.
        /// </summary>
        [LocalizedDescription("Enum_State_UnknownState")]                       Unknown,                 //15 Unknown state received from device
        WAIT,
        Applying,
        Running_Eclipse,
        Running,
#endregion
	}

    /// <summary>
    /// Operating modes with fixed values of 0 to 3.
    /// </summary>
    public enum E_IF_OP_Mode
    {
        PrimaryLiquid = 0,
        DualLiquid = 1,
        DrySystem = 2,
        DryCalibration = 3,
    }
}
