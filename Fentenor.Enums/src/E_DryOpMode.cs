/*
 * NotSet is -1, so the default zero means Automatic, not NotSet.
 */
namespace Fentenor.Enums {
	public enum E_DryOpMode {
		NotSet = -1,
		Automatic = 0,
		Manual = 1
	}
}
