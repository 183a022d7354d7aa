/*
 * NormalWithDevices is 0 and thus the default; NoDevices is 1.
 */
namespace Fentenor.Enums {
	public enum E_DryGateDevices
	{
		NormalWithDevices = 0,
		NoDevices
	}
}
