/*
 * Names IMU sensor types 0 to 3. The first two show the generic descriptions Type 1 and Type 2,
 * and the last two have none.
 */
using System;
using System.ComponentModel;

namespace Fentenor.Enums
{
	public enum E_IMUSensorType : int 
	{
        [Description("Type 1")] SiliconSensing = 0,
        [Description("Type 2")] MTi = 1,
        SMI330 = 2,
        Elvonor = 3,
    }
}
