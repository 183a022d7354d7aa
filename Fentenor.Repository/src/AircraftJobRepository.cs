/*
 * Reads and writes the links between aircraft and jobs that are stored as AircraftJob rows. The
 * list methods return either entities or display projections, sorted newest first by CreatedDate.
 * Each method catches any exception, logs it through CaptureErrorLog with the current user and
 * machine name, and returns whatever result held at that point. Save also records assignment data
 * through AssignmentDataRepository. The delete methods remove related assignment data before
 * deleting AircraftJob rows.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Fentenor.Model;

namespace FenteNor.Repository
{
	public class AircraftJobRepository : BaseRepository<FentenorDataContext>
	{
		private const string CODE_FILE = "AircraftJobRepository";

		/// <summary>
		/// Returns the aircraft's jobs that are incomplete, active and data-completed, newest
		/// first, with Job eagerly loaded. A loadCount of 0 means no limit. Any other value is
		/// applied by Take in the database before the name filter below runs in memory. So with
		/// loadCount 5 and two of the newest five lacking a listed extension, only three jobs come
		/// back.
		/// </summary>
		public List<AircraftJob> LoadAircraftJobs(System.Guid aircraftId, int loadCount = 0, bool includeGIS = false)
		{
			List<AircraftJob> result = new List<AircraftJob>();

			try
			{
				if (loadCount == 0)
				{
					result = DataContext.AircraftJobs.Where(a => a.AirCraft.Id.Equals(aircraftId) && a.Job.JobStatus
                    == (int)Fentenor.Enums.E_JobStatus.Incomplete && a.Job.IsJobDataCompleted && a.Job.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active && a.Job.IsJobDataCompleted).OrderByDescending(a => a.CreatedDate).Include(a => a.Job).ToList();
				}
				else
				{
					result = DataContext.AircraftJobs.Where(a => a.AirCraft.Id.Equals(aircraftId) && a.Job.JobStatus
                    == (int)Fentenor.Enums.E_JobStatus.Incomplete && a.Job.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active && a.Job.IsJobDataCompleted).OrderByDescending(a => a.CreatedDate).Take(loadCount).Include(a => a.Job).ToList();
				}

				if (!includeGIS)
				{
					// Keeps only job names ending in .job, .pmh or .pmd, in any letter case, when
					// includeGIS is false.
					result = result.Where(a => a.Job.JobName.ToLower().EndsWith(".job") || a.Job.JobName.ToLower().EndsWith(".pmh") || a.Job.JobName.ToLower().EndsWith(".pmd")).ToList();
				}

			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// Load all aircraft jobs by airfcaft id
		/// </summary>
		/// <param name="aircraftId"></param>
		/// <returns></returns>
		public List<AircraftJobDisplay> LoadAircraftJobList(Guid aircraftId)
		{
			List<AircraftJobDisplay> result = new List<AircraftJobDisplay>();

			try
			{
				// Unlike LoadAircraftJobs, this applies no job status or data-completion filter.
				// Every active job linked to the aircraft is projected, ordered by its assignment
				// date.
				result = DataContext.AircraftJobs.Where(a => a.AirCraft.Id.Equals(aircraftId) && a.Job.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Select(s => new AircraftJobDisplay()
				{
					Id = s.Id,
					JobName = s.Job.JobName,
					AssignedDate = s.CreatedDate

				}).OrderByDescending(o => o.AssignedDate).ToList();
			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// Load list of aircrafts for a jobId
		/// </summary>
		/// <param name="jobId"></param>
		/// <returns></returns>
		public List<AssignedAircraftDisplay> LoadAssignedAircraftList(System.Guid jobId)
		{
			List<AssignedAircraftDisplay> result = new List<AssignedAircraftDisplay>();

			try
			{
				// Lists every aircraft linked to an active job, with the tail number, model and
				// pilot taken from the AirCraft navigation.
				result = DataContext.AircraftJobs.Where(a => a.Job.Id.Equals(jobId) && a.Job.ActiveState == (int)Fentenor.Enums.E_ActiveState.Active).Select(s => new AssignedAircraftDisplay()
				{
					Id = s.Id,
					TailNumber = s.AirCraft.TailNumber,
					AircraftModel = s.AirCraft.AircraftModel,
					PilotId = s.AirCraft.PilotId,
					AssignedDate = s.CreatedDate,
					JobStatus = s.Job.JobStatus

				}).OrderByDescending(o => o.AssignedDate).ToList();
			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// saves data to assignment data table as well as assigns jobs to aircraft
		/// </summary>
		/// <param name="companyId"></param>
		/// <param name="aircraftId"></param>
		/// <param name="jobId"></param>
		/// <returns></returns>
		public bool Save(Guid companyId, Guid aircraftId, Guid jobId, string userName)
		{
			bool result = false;

			try
			{
				// FirstOrDefault yields null for an unknown id. The Id access in the check below
				// then throws, and the method returns false.
				Aircraft dbAircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId)).FirstOrDefault();
				Job dbJob = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();

				// A link is unique per company, aircraft and job. When one already exists, nothing
				// is written and the method still returns true.
				if (!Exist<AircraftJob>(a => a.CustomerId.Equals(companyId) && a.AirCraft.Id.Equals(dbAircraft.Id) && a.Job.Id.Equals(dbJob.Id)))
				{
					AircraftJob dbData = new AircraftJob()
					{
						CustomerId = companyId,
						AirCraft = dbAircraft,
						Job = dbJob,
						CreatedBy = userName,
						CreatedDate = System.DateTime.UtcNow + CurrentStatus.UTCOffset,
						LastModifiedBy = userName,
						LastModified = System.DateTime.UtcNow + CurrentStatus.UTCOffset
					};

                    // The AircraftJob row is saved before the assignment data. If the assignment
                    // call throws, the row stays saved and the method returns false.
                    Save<AircraftJob>(dbData);

					//save to assignment data
					new AssignmentDataRepository().SaveAircraftAssignmentToCloud(aircraftId, jobId, userName);
				}

			
				result = true;
			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// Removes assignment based on job Id
		/// </summary>
		/// <param name="jobId"></param>
		public bool DeleteAircraftJobByJobId(Guid jobId)
		{
			bool result = false;
			try
			{

				// Collects every AssignmentData row for the job, so each one can be removed
				// through AssignmentDataRepository.
				List<AssignmentData> assignmentDataList = DataContext.AssignmentDatas.Where(a => a.JobId.Equals(jobId)).ToList();

				if (assignmentDataList != null && assignmentDataList.Count > 0)
				{
					foreach (AssignmentData aData in assignmentDataList)
					{
						// Each iteration overwrites result, so only the last deletion's return
						// value decides whether the AircraftJob rows are removed.
						result = new AssignmentDataRepository().DeleteAircraftAssignmentByAssignmentDataId(aData.Id);
					}
				}
				else
				{
					// With no assignment data to remove, deletion of the AircraftJob rows goes
					// ahead.
					result = true;
				}

				if (result)
				{
					Delete<AircraftJob>(a => a.Job.Id.Equals(jobId));
					result = true;
				}


			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// Removes all the assigment based on aircraftId
		/// </summary>
		/// <param name="aircraftId"></param>
		public bool DeleteAircraftJobByAircraftId(Guid aircraftId)
		{
			bool result = false;

			try
			{

				//delete from AssignmentData first
				result = new AssignmentDataRepository().DeleteAircraftAssignmentByAircraftId(aircraftId);

				// AircraftJob rows are removed only when the assignment-data deletion reported
				// success. Otherwise false is returned.
				if (result)
				{
					Delete<AircraftJob>(a => a.AirCraft.Id.Equals(aircraftId));
					result = true;
				}

			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}

		/// <summary>
		/// removes aircraft jobe by aircraft job id
		/// </summary>
		/// <param name="Id"></param>
		public bool DeleteAircraftJobById(Guid Id)
		{
			bool result = false;

			try
			{

				// Job and AirCraft are included because both are dereferenced below to locate and
				// remove the assignment data.
				AircraftJob dbData = DataContext.AircraftJobs.Where(a => a.Id.Equals(Id)).Include(a => a.Job).Include(a => a.AirCraft).FirstOrDefault();

				if (dbData != null)
				{
					// Only the first AssignmentData row for the job is passed on, paired with this
					// link's aircraft id.
					AssignmentData dbAssign = DataContext.AssignmentDatas.Where(a => a.JobId.Equals(dbData.Job.Id)).FirstOrDefault();

					if (dbAssign != null)
						new AssignmentDataRepository().DeleteAircraftAssignment(dbData.AirCraft.Id, dbAssign.Id);
				}

				//Delete from AircraftJob
				Delete<AircraftJob>(a => a.Id.Equals(Id));
				// The AircraftJob delete and the true result happen even when no row with this id
				// was found.
				result = true;

			}
			catch (System.Exception ex)
			{
				CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
			}

			return result;
		}
	}
}
