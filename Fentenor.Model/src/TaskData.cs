using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Fentenor.Model
{
	/// <summary>
	/// A task of an AssignmentData (job); holds the job's applications.
	/// </summary>
	[Serializable]
	public class TaskData : BaseObjectNonActive
	{
		[StringLength(256)]
		public string Name { get; set; }

		/// <summary>
		/// Initialized so a new instance never has a null application list.
		/// </summary>
		public IList<ApplicationData> ApplicationList { get; set; } = new List<ApplicationData>();

		/// <summary>
		/// Foreign key for AssignmentData.
		/// </summary>
		public Guid AssignmentDataId { get; set; }

		[JsonProperty(ReferenceLoopHandling = ReferenceLoopHandling.Ignore, IsReference = true)]
		public AssignmentData AssignmentData { get; set; }

		public TaskData()
		{
		}
	}
}
