/*
 * One action, PowerAction, fixed at 1; 0 names no member.
 */
namespace Fentenor.Enums {
	public enum E_FalconuPGlobalDoAction {
		PowerAction = 1,
	}
}
