/*
 * Names IMU edit sections with explicit values 0 to 3. Only CPS and IRS have descriptions.
 */
using System.ComponentModel;

namespace Fentenor.Enums
{
	public enum E_IMUEditSection : int 
	{
		[Description("CPS")] CPS = 0,
        [Description("IRS")] IRS = 1,
        ORIENTATION = 2,
        POSITION = 3,
	}
}
