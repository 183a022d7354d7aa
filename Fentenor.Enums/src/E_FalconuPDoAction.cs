/*
 * Single action, SetAutoDispersalOutput, explicitly 0.
 */
namespace Fentenor.Enums {
	public enum E_FalconuPDoAction {
		SetAutoDispersalOutput = 0,
	}
}
