/*
 * None (0, the default), Single or Repeating.
 */
namespace Fentenor.Enums
{
	public enum E_DroppingObstacleLine
	{
		None = 0,
		Single,
		Repeating
	}
}
