/*
 * Identifies which device or protocol a serial port is assigned to. All numbers are explicit, with
 * a low range for device kinds, a 200s range for baud-specific variants and 255 for loopback
 * testing. Descriptions mix localized keys with fixed English text. The trailing members alias
 * earlier values.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
	public enum E_PortUsers
	{
		[LocalizedDescription("Global_Text_None")]
		None = 0,

		[LocalizedDescription("Global_Text_AgLaser")]
		AgLaser = 1,

		[LocalizedDescription("Global_Text_LegacyIntelliFlow")]
		LegacyIF = 2,

		[LocalizedDescription("Global_Text_Meterate")]
		Meterate = 3,

		[LocalizedDescription("Global_Text_AIMMS")]
		AIMMS2030 = 4,

		[LocalizedDescription("Global_Text_DAMM")]
		DAMM = 5,

		[LocalizedDescription("Global_Text_CapstanFlowController")]
		Capstan = 6,

		[LocalizedDescription("Global_Text_ReabeHopperGauge")]
		ReabeHopperGauge = 7,

		[LocalizedDescription("Global_Text_ReabeGateController")]
		ReabeGateController = 8,

		[Description("Transland Fire II Controller")]
		TranslandFireIIController = 9,

		[Description("Micronair")]
		Micronair = 10,

		[Description("NMEA RMC")]
		NMEA_RMC = 11,

		/// <summary>
		/// Micronair and AIMMS variants tied to a fixed baud rate, as their descriptions state, use
		/// 200, 201 and 210 to 213. This keeps them apart from the plain Micronair (10) and
		/// AIMMS2030 (4) entries.
		/// </summary>
		[Description("Micronair 115200")]
		Micronair115200 = 200,

		[Description("Micronair 57600")]
		Micronair57600 = 201,

		[Description("AIMMS 115200")]
		AIMMS2030_115200 = 210,

		[Description("AIMMS 38400")]
		AIMMS2030_38400 = 211,

		[Description("AIMMS 19200")]
		AIMMS2030_19200 = 212,

		[Description("AIMMS 9600")]
		AIMMS2030_9600 = 213,

		[LocalizedDescription("Enum_Port_TestLoopback")]
		TestFeedback115200 = 255, 
		/// <summary>
		/// FentenorFireEngineUse through GPS are numbered 12 to 26 explicitly, continuing the 0 to
		/// 11 range rather than following 255. They have no description attribute.
		/// </summary>
		FentenorFireEngineUse = 12,
		AGSETattleTale = 13,
		DeviceNetToolBoxProtocol = 14,
		ECM2Protocol = 15,
		Wintec = 16,
		RadioDataModem = 17,
		DataCardRadio = 18,
		ModbusRTUProtocol = 19,
		TTY = 20,
		Transfer = 21,
		TiltSensorCOMPort = 22,
		USlaveSBASCOMPort = 23,
		FlowControllerCOMPort = 24,
		Magnetometer = 25,
		GPS = 26,
		/// <summary>
		/// LoopTest equals 255. AG, Transland_Meterate and Legacy_IntelliFlow/IntelliFlow_2platform
		/// equal 1, 3 and 2. Each alias repeats its target's localized key, so any of these names
		/// resolves to the same text.
		/// </summary>
		[LocalizedDescription("Enum_Port_TestLoopback")]
		LoopTest = TestFeedback115200,
		[LocalizedDescription("Global_Text_AgLaser")]
		AG = AgLaser,
		[LocalizedDescription("Global_Text_Meterate")]
		Transland_Meterate = Meterate,
		[LocalizedDescription("Global_Text_LegacyIntelliFlow")]
		Legacy_IntelliFlow = LegacyIF,
		[LocalizedDescription("Global_Text_LegacyIntelliFlow")]
		IntelliFlow_2platform = LegacyIF 
	}
}
