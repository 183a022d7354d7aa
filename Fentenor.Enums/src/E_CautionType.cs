/*
 * A single caution kind, BeeHive, explicitly 0.
 */
namespace Fentenor.Enums {
	public enum E_CautionType {
		BeeHive = 0
	}
}
