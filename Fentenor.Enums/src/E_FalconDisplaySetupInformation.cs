/*
 * Explicit codes 1 and 2; zero, the default, names no member.
 */
namespace Fentenor.Enums {
	public enum E_FalconDisplaySetupInformation {
		EncoderSensitivity = 1,
		Dimming = 2
	}
}
