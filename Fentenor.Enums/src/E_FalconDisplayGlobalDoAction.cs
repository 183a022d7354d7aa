/*
 * Numbered from 1 (HardReset 1, SoftREset 2, SendVersionInfo 3), so 0 names no member.
 */
namespace Fentenor.Enums {
	public enum E_FalconDisplayGlobalDoAction {
		HardReset = 1,
		SoftREset,
		SendVersionInfo,
	}
}
