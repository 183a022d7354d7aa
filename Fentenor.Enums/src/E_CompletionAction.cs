/*
 * Three actions, Open, Close and Reopen, valued 0 to 2.
 */
namespace Fentenor.Enums {
	public enum E_CompletionAction {
		Open = 0,
		Close,
		Reopen
	}
}
