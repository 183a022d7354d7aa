/*
 * Holds one assignment record: its name, its task list, the job it belongs to, a files command and
 * a cloud flag. The aircraft, company and access ids are NotMapped, so they live only in memory
 * and are never stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Fentenor.Model
{
	[Serializable]
	public class AssignmentData : BaseObject
	{
		[StringLength(256)]
		public string Name { get; set; }
		public IList<TaskData> TaskList { get; set; } = new List<TaskData>();

		/// <summary>
		/// A database index is built on JobId. Guid.Empty is the default until a job is set.
		/// </summary>
		[Index("IDX_AssignmentData_JobId")]
		public Guid JobId { get; set; } = Guid.Empty;

        public string GetFilesCommand { get; set; } = string.Empty;
        public bool OnCloud { get; set; } = false;

        #region DOES NOT EXIST IN DATABASE

        [NotMapped]
        public Guid AircraftId { get; set; } = Guid.Empty;
        [NotMapped]
        public Guid CompanyId { get; set; } = Guid.Empty;
        [NotMapped]
        public Guid AccessId { get; set; } = Guid.Empty;

        #endregion DOES NOT EXIST IN DATABASE

    }
}
