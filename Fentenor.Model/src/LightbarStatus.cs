/*
 * Holds the runtime state of a lightbar: heartbeat and alive time, which lightbar is connected,
 * key presence, hardware and firmware versions, a dimming-update flag and the LED test state. Only
 * LastEverySpeed and LastBaseSpeed are mapped, and both start at -1.
 */
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{


	[Serializable]
	public class LightbarStatus : BaseObjectNonActive
	{
		//SaveRange data
		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartbeat { get; set; }
		[NotMapped]
		public float AliveSec { get; set; }


		[NotMapped]
		public E_ConnectedLightbar ConnectedLightbar { get; set; } = E_ConnectedLightbar.None;

		[NotMapped]
		public bool HasKey { get; set; } = false;
		[NotMapped]
		public VersionInfo HardwareVersionInfo { get; set; } = new VersionInfo();
		[NotMapped]
		public VersionInfo FirmwareVersionInfo { get; set; } = new VersionInfo();

		[NotMapped]
		public bool UpdateDimming { get; set; } = false;

		[NotMapped]
		public E_LEDTestState LEDTestState { get; set; } = E_LEDTestState.UnKnown;

		public double LastEverySpeed { get; set; } = -1;
		public double LastBaseSpeed { get; set; } = -1;
	}


}
