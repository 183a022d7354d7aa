/*
 * Holds the link state of an FTDI device: heartbeat and alive time, driver status and power-reset
 * state, reset-command tracking, filter acknowledgements and a communications log session. Members
 * marked NotMapped are left out of the entity mapping, so heartbeat, status, version and debug
 * values are runtime only, while the reset, driver, filtering and logging fields are mapped.
 * StartLogging is the only method, and it opens a log session by filling the start time, file name
 * and text buffer together.
 */
using Newtonsoft.Json;
using Fentenor.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	[Serializable]
	public class FTDIStatus : BaseObjectNonActive
	{
		//SaveRange data
		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartbeat { get; set; }
		[NotMapped]
		public float AliveSec { get; set; }

		[NotMapped]
		public E_FTDIStatus Status { get; set; } = E_FTDIStatus.FT_INITIAL_VALUE;
		[NotMapped]
		public E_FTDIPowerResetState ResetState { get; set; }

		//internal data
		public DateTime LastResetCommand { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
		public bool SentReset { get; set; } = false;

		//debug
		[NotMapped]
		public string DebugString { get; set; } = "";

		//status
		[NotMapped]
		public string CANStatus { get; set; } = "";

		//special CAN and ADSB data
		[NotMapped]
		public VersionInfo VersionInfo { get; set; } = new VersionInfo();


		//FTDIDriver
		public int ReadBytesAvailable { get; set; } = 0;
		public int DriverVersion { get; set; } = 0;

		//start logging of all comm for debugging
		public bool LogAllComm { get; set; } = false;
		/// <summary>FTDI logging switch of the Communications diagnostics page (013).</summary>
		public bool Log { get; set; } = false;

		public bool ADSBMessageTypeFilteringAckd { get; set; } = false;
		public bool CANTypeFilteringAckd { get; set; } = false;

		public bool LogAllFunctions { get; set; } = false;
		public DateTime StartLogAllComm { get; set; }      //when did we reset log?
		public bool LogAllCommSavedEncryption { get; set; } = false;
		public string LogAllCommText { get; set; } = "";
		public string LogAllCommFilename { get; set; }		//data saved to file

		public void StartLogging()
		{
			// Does nothing while LogAllComm or LogAllFunctions is already set, so a repeated call
			// keeps the running session's file name, start time and text.
			if (!LogAllComm && !LogAllFunctions)
			{
				this.StartLogAllComm = DateTime.UtcNow + CurrentStatus.UTCOffset;
				// The name is Comm_Log_ followed by the shifted date as yyyyMMdd, an underscore
				// and the time as HHmmss, so a start at 14:05:09 ends in _140509.
				this.LogAllCommFilename = $"Comm_Log_{(DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("yyyyMMdd")}_{(DateTime.UtcNow + CurrentStatus.UTCOffset).ToString("HHmmss")}";
				this.LogAllCommSavedEncryption = false;

				this.LogAllComm = true;
				this.LogAllFunctions = false;
				this.LogAllCommText = "";
			}
		}



		//graph data
		public DateTime LastLocationUpdate { get; set; } = DateTime.MinValue;
		public DateTime LastDeltaUpdate { get; set; } = DateTime.MinValue;
	}


}
