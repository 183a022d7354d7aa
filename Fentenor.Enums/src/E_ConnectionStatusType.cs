/*
 * Two-state flag; Active is 0 and therefore the default value.
 */
namespace Fentenor.Enums {
	public enum E_ConnectionStatusType {
		Active = 0,
		Inactive
	}
}
