using Newtonsoft.Json;
using Fentenor.Enums;
using Fentenor.Units;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	/// <summary>
	/// Flow state of the gate; LastRate and LastLevel at -1 mean no reading yet.
	/// </summary>
	[Serializable]
	public class AirRepairGateStatus : BaseObjectNonActive
	{
		/// <summary>
		/// Clears the heartbeat and restores the -1 markers so the next reading is not compared
		/// with stale values.
		/// </summary>
		public void Reset()
		{
			HeartBeating = false;
			LastRate = -1.0f;       //this is use to figure out if we are flowing or not
			LastLevel = -1;         //same^
		}


		[NotMapped]
		public bool HeartBeating { get; set; } = false;
		[NotMapped]
		public DateTime LastHeartbeat { get; set; }

		//rate and level used to determine if we are flowing or not, also to upate window
		//these are saved in list variables, and used when necessary
		public float LastRate { get; set; } = -1.0f;
		public int LastLevel { get; set; } = -1;
	}


}
