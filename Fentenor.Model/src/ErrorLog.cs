/*
 * Records one error entry with a key, application, message, user and machine, stamped at
 * construction with the current UTC time shifted by CurrentStatus.UTCOffset.
 */
using System;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;
using Fentenor.Enums;

namespace Fentenor.Model
{
	#region ErrorLog
	[Serializable]
	public class ErrorLog
	{
		[Key]
		public Guid ErrorLogId { get; set; }
		public String AppName { get; set; }
		public String ErrorMessage { get; set; }
		public String UserName { get; set; }
		public String MachineName { get; set; }
		public DateTime CreatedDate { get; set; } = DateTime.UtcNow + CurrentStatus.UTCOffset;
	}
	#endregion
}
