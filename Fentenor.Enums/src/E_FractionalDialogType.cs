/*
 * DryGateOpeningLevels is 0 and DryGateOpeningSingleProfile is 1.
 */
namespace Fentenor.Enums {
	public enum E_FractionalDialogType {
		DryGateOpeningLevels = 0,
		DryGateOpeningSingleProfile
	}
}
