/*
 * Five serializable record classes share one layout, and each is tied to a LogData by key and by
 * navigation property. Every class has a Guid Id created at construction, an indexed integer
 * DataIndex and its own measured fields. The Index attributes come from Entity Framework and the
 * JsonProperty attributes from Json.NET, so the classes serve both a database and JSON
 * serialization.
 */
using Fentenor.Enums;
using Fentenor.Languages;
using System;
using System.Data.SqlClient;
namespace Fentenor.Model
{
	[Serializable] public class SwathData
	{
		/// <summary>
		/// A new Guid is generated for each instance, so a record has a unique key before it is
		/// saved; a loader or deserializer that sets Id replaces it.
		/// </summary>
		public Guid Id { get; set; } = Guid.NewGuid();

		/// <summary>
		/// Entity Framework builds a non-unique database index with this name on the column, so
		/// queries that filter or sort by DataIndex can use it.
		/// </summary>
		[System.ComponentModel.DataAnnotations.Schema.Index("SwathData_DataIndex")]
		public int DataIndex { get; set; }
		public int SwathNumber { get; set; } = 0;
		public float SwathWidth { get; set; } = 0f;

		/// <summary>
		/// By Entity Framework convention, LogDataId next to the LogData navigation property is
		/// taken as that relation's foreign key.
		/// </summary>
		public Guid LogDataId { get; set; }
		/// <summary>
		/// IsReference makes Json.NET write LogData once with an $id and later as a $ref, and
		/// Ignore skips a reference that would loop back into an object being written.
		/// </summary>
		[Newtonsoft.Json.JsonProperty(ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore, IsReference = true)]
		public LogData LogData { get; set; }
	}
	[Serializable] public class LogSettingProfile
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		[System.ComponentModel.DataAnnotations.Schema.Index("LogSettingProfile_DataIndex")]
		public int DataIndex { get; set; } = 0;
		public E_LogSettingProfileType ProfileType { get; set; }
		public bool IsLegacyData { get; set; }
		public string SerializedData { get; set; }
		public Guid LogDataId { get; set; }
		[Newtonsoft.Json.JsonProperty(ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore, IsReference = true)]
		public LogData LogData { get; set; }
	}
	[Serializable] public class GPSStatusData
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		[System.ComponentModel.DataAnnotations.Schema.Index("GPSStatusData_DataIndex")]
		public int DataIndex { get; set; }
		public byte Satellites { get; set; }
		public float GDOP { get; set; } = 0f;
		public int DGPS { get; set; }
		public byte AIMMSNav { get; set; }
		public byte AIMMSSv { get; set; }
		public byte AIMMSGPS { get; set; }

		public Guid LogDataId { get; set; }
		[Newtonsoft.Json.JsonProperty(ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore, IsReference = true)]
		public LogData LogData { get; set; }
	}
	[Serializable] public class AgLaserLogData
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		[System.ComponentModel.DataAnnotations.Schema.Index("AgLaserLogData_DataIndex")]
		public int DataIndex { get; set; }
		public float HeighAGL { get; set; } = 0f;

		public Guid LogDataId { get; set; }
		[Newtonsoft.Json.JsonProperty(ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore, IsReference = true)]
		public LogData LogData { get; set; }
	}
	/// <summary>
	/// Only Id has an initializer here, so every other value starts at zero until set.
	/// </summary>
	[Serializable] public class DryFlowData
	{
		public Guid Id { get; set; } = Guid.NewGuid();

		[System.ComponentModel.DataAnnotations.Schema.Index("DryFlowData_DataIndex")]
		public int DataIndex { get; set; }
		public int CumulativeUptimeCPU { get; set; }
		public int EncoderPosition { get; set; }
		public int GateLevel { get; set; }
		public byte GateStatus { get; set; }
		public byte GateSoftStatus { get; set; }
		public int GPSTrim { get; set; }
		public byte MachineState { get; set; }
		public int ManualTrim { get; set; }
		public int MiscStates { get; set; }
		public byte SwitchState { get; set; }

		public Guid LogDataId { get; set; }
		[Newtonsoft.Json.JsonProperty(ReferenceLoopHandling = Newtonsoft.Json.ReferenceLoopHandling.Ignore, IsReference = true)]
		public LogData LogData { get; set; }
	}
}
