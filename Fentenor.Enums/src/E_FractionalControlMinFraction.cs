/*
 * _32nds (0, the default) through LimitToHalf (5).
 */
namespace Fentenor.Enums {
	public enum E_FractionalControlMinFraction {
		_32nds = 0,
		_16ths,
		_8ths,
		_4ths,
		NoMinimum,
		LimitToHalf,
	}
}
