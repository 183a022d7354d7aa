/*
 * Stores the spreader type, starting as DualMeaterates, with DBVersion 1.
 */
using System;
using Fentenor.Enums;

namespace Fentenor.Model
{
	[Serializable()]
	public class DevicesSpreaderModel : BaseSetupObject
	{
        public int DBVersion { get; set; } = 1;
		public E_SpreaderType SpreaderType = E_SpreaderType.DualMeaterates;
	}
}
