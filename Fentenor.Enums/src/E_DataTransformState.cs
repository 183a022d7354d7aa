/*
 * None (0) is the default value; Completed is 1, Failed 2.
 */
namespace Fentenor.Enums {

	public enum E_DataTransformState {
		None = 0,
		Completed,
		Failed
	}
}
