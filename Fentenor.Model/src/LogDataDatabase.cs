/*
 * Defines two persisted records for log data storage: DatabaseObject names a database with an
 * indexed sequence number and a default name of FentenorLogData_0, and LogDataDatabase links one
 * log data entry to a database by id, tracking its sync state, upload priority and an optional
 * warning.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using System.Data.Entity;
using Fentenor.Enums;

namespace Fentenor.Model
{
	#region DatabaseObject
	/// <summary>
	/// Class DatabaseObject.
	/// </summary>
	[Serializable]
	public class DatabaseObject : BaseObject
	{
		// properties
		/// <summary>
		/// DatabaseSequence 
		/// int
		/// </summary>
		[Required]
		[Index("IDX_DatabaseObject_Sequence")]
		public int Sequence { get; set; } = 0;

		/// <summary>
		/// DatabaseName 
		/// string(256)
		/// </summary>
		[StringLength(256)]
		[Index("IDX_DatabaseObject_DatabaseName")]
		public string DatabaseName { get; set; } = String.Format("{0}_{1}", "FentenorLogData", "0");

	}   // end of DatabaseObject class
	#endregion

	#region LogDataDatabase
	/// <summary>
	/// LogDataDatabase
	/// </summary>
	[Serializable]
	public class LogDataDatabase : BaseObjectNonActive
	{
		[Required]
		[Index("IDX_LogDataDatabase_LogDataId")]
		public Guid LogDataId { get; set; }

		[Required]
		[Index("IDX_LogDataDatabase_DatabaseId")]
		public Guid DatabaseId { get; set; }

		[StringLength(256)]
		[Index("IDX_LogDataDatabase_DatabaseName")]
		public string DatabaseName { get; set; }

		/// <summary>
		/// Sync state starts as Unknown and upload priority as Low; both carry named indexes for
		/// lookups by these values.
		/// </summary>
		[Index("IDX_LogDataDatabase_DataSyncState")]
		public E_DataSyncState DataSyncState { get; set; } = E_DataSyncState.Unknown;

		[Index("IDX_LogDataDatabase_DataUploadPriority")]
		public E_DataUploadPriority DataUploadPriority { get; set; } = E_DataUploadPriority.Low;

		/// <summary>
		/// Allows up to 512 characters, the widest string limit in this file.
		/// </summary>
		[StringLength(512)]
		public string WarningMessage { get; set; }

		/// <summary>
		/// Both ids default to Guid.Empty when none is assigned.
		/// </summary>
		public Guid AssignmentDataId { get; set; } = Guid.Empty;

		public Guid ApplicationDataId { get; set; } = Guid.Empty;
	}
	#endregion
}
