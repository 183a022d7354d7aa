
namespace Fentenor.Enums
{
	public enum E_IF_Warnings : int
	{
		//Liquid Warning
		[LocalizedDescription("Enum_Warning_PrimarySwitchClosed")]          L01_PRIMARY_BOOM_PRESSURE_SWITCH_FAIL = 1,
		[LocalizedDescription("Enum_Warning_DualSwitchClosed")]          L02_DUAL_BOOM_PRESSURE_SWITCH_FAIL,
		[LocalizedDescription("Enum_Warning_LeftSwitchClosed")]          L03_LEFT_BOOM_ENGAGE_SWITCH_FAIL,
		[LocalizedDescription("Enum_Warning_RightSwitchClosed")]          L04_RIGHT_BOOM_ENGAGE_SWITCH_FAIL,
		[LocalizedDescription("Enum_Warning_CenterSwitchClosed")]          L05_CENTER_BOOM_ENGAGE_SWITCH_FAIL,
		[LocalizedDescription("Enum_Warning_PrimaryTransducerRange")]          L06_PRIMARY_BOOM_PRESSURE_TRANSDUCER_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_DualTransducerRange")]          L07_DURAL_BOOM_PRESSURE_TRANSDUCER_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_PrimaryFlowmeterRange")]          L08_PRIMARY_FLOW_METER_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_DualFlowmeterRange")]          L09_DUAL_FLOW_METER_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_HopperFlowmeterRange")]          L10_HOPPER_FLOW_METER_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_PrimaryEncoderRange")]          L11_PRIMARY_VALVE_POSITION_NOT_INITIALIZED,
		[LocalizedDescription("Enum_Warning_DualEncoderRange")]          L12_DUAL_VALVE_POSITION_NOT_INITIALIZED,
		/// <summary>
		/// L13 and L14 share one description key and are kept only so that later liquid codes keep
		/// their numbers.
		/// </summary>
		[LocalizedDescription("Enum_Warning_ObsoleteNoDetection")]          L13_PRIMARY_BYPASS_SWITCH_FAILED,                   //  Not Detected
		[LocalizedDescription("Enum_Warning_ObsoleteNoDetection")]          L14_PRIMARY_BYPASS_SWITCH_ENGAGED,                   //  Not Detected
		[LocalizedDescription("Enum_Warning_PrimaryPreventCalibration")]          L15_PRIMARY_BOOM_PRESSURE_OVERRIDE_OF_VALVE_POSITION_CALIBRATION,
		[LocalizedDescription("Enum_Warning_DualPreventCalibration")]          L16_DUAL_BOOM_PRESSURE_OVERRIDE_OF_VALVE_POSITIONS_CALIBRATION,
		[LocalizedDescription("Enum_Warning_PrimaryOvercurrent")]          L17_PRIMARY_MOTOR_BRIDGE_OVERCURRENT,
		[LocalizedDescription("Enum_Warning_DualOvercurrent")]          L18_DUAL_MOTOR_BRIDGE_OVERCURRENT,
		[LocalizedDescription("Enum_Warning_PrimaryNoFlow")]          L19_PRIMARY_TURBINE_REPORTS_NO_FLOW_WHILE_BOOM_PRESSURE_SWITCH_IS_CLOSED,
		[LocalizedDescription("Enum_Warning_DualNoFlow")]          L20_DUAL_TURBINE_REPORTS_NO_FLOW_WHILE_BOOM_PRESSURE_SWITCH_IS_CLOSED,
		[LocalizedDescription("Enum_Warning_PrimaryCalibrationError")]          L21_PRIMARY_BYPASS_OVERRIDE_OF_VALVE_POSITIONS_CALIBRATION,
		[LocalizedDescription("Enum_Warning_DualCalibrationError")]          L22_DUAL_BYPASS_OVERRIDE_OF_VALVE_POSITIONS_CALIBRATION,

		//Dry Warning
		[LocalizedDescription("Enum_Warning_GateOutOfRange")]          D301_DRY_GATE_POSITION_SENSOR_FAILED = 301,
		[LocalizedDescription("Enum_Warning_OpenSolenoidOvercurrent")]          D302_DRY_PWM_OPEN_SOLENOID_OVERCURRENT,
		[LocalizedDescription("Enum_Warning_CloseSolenoidOvercurrent")]          D303_DRY_PWM_CLOSE_SOLENOID_OVERCURRENT,
		[LocalizedDescription("Enum_Warning_PumpSolenoidOvercurrent")]          D304_DRY_PUMP_MOTOR_SOLENOID_OVERCURRENT,

		//CANOpen Module Faults
		[LocalizedDescription("Enum_Warning_Obsolete")]          C601_TOGGLE_OPEN_SWITCH_NOT_INITIALIZED = 601,             
		[LocalizedDescription("Enum_Warning_Obsolete")]          C602_TOGGLE_CLOSED_SWITCH_NOT_INITIALIZED,                
		[LocalizedDescription("Enum_Warning_GPSTimeout")]          C603_GPS_GUIDANCE_SYSTEM_HEARTBEAT_TIMEOUT,               
		[LocalizedDescription("Enum_Warning_DualNotResponsive")]          C604_CANOPEN_SLAVE_NODE_TIMEOUT,                          
		[LocalizedDescription("Enum_Warning_ControllerTestMode")]          C605_KEFEX_MANUAL_OERRIDE_OF_OUTPUTS_ENABLED_BY_USER,    
		[LocalizedDescription("Enum_Warning_InitializationFailure")]          C606_SYSTEM_SELF_TEST_FAILURE,                          
		[LocalizedDescription("Enum_Warning_CANBusFailure")]          C607_CANOPEN_SLAVE_NODE_CONFIGURATION_FAILED,           
		[LocalizedDescription("Enum_Warning_ControllerOverTemp")]          C608_MAINBOARD_OVER_TEMPERATURE,                        
		[LocalizedDescription("Enum_Warning_DualControllerOverTemp")]          C609_CANOPEN_SLAVE_NODE_OVER_TEMPERATURE,                
		[LocalizedDescription("Enum_Warning_ControllerUnderVolt")]          C610_MAINBOARD_UNDERVOLTAGE,                            
		[LocalizedDescription("Enum_Warning_DualControllerUnderVolt")]          C611_CANOPEN_SLAVE_NODE_UNDERVOLTAGE,                    
		[LocalizedDescription("Enum_Warning_ControllerUnderTemp")]          C612_MAINBOARD_UNDER_TEMPERATURE,                       
		[LocalizedDescription("Enum_Warning_DualControllerUnderTemp")]          C613_CANOPEN_SLAVE_NODE_UNDER_TEMPERATURE,              
		[LocalizedDescription("Enum_Warning_FlowmeterValveNotInit")]          C614_LIQUID_SYSTEM_SENSORS_FAILED_RESTART_REQUIRED,      
    }
}
