/*
 * Stores and reads Job records through the inherited DataContext and Save, scoped by company and
 * filtered on ActiveState. Uploaded job files are merged into one Job row by name: the file
 * extension chooses which of the three data slots (JobData, JobData1, JobData2) is written or
 * checked, and IsJobDataCompleted records whether the other slots are already filled. JobExist and
 * SaveJob share this mapping, so a change to one usually needs the same change in the other. Every
 * public method catches its own exceptions, logs them through CaptureErrorLog with CODE_FILE, the
 * user and the machine, and then returns its default value (null, an empty list or false).
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Fentenor.Model;
using Fentenor.Enums;

namespace FenteNor.Repository
{
    public class JobRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// Source tag passed as the first argument of every CaptureErrorLog call in this class.
        /// </summary>
        private const string CODE_FILE = "JobRepository";
        public Job LoadJobById(Guid jobId)
        {
            // Stays null when no row has this Id and also when the query throws, so the caller
            // cannot tell the two cases apart.
            Job modelData = null;
            try
            {
                modelData = DataContext.Jobs
                    .Where(a => a.Id.Equals(jobId))
                    .FirstOrDefault();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return modelData;
        }

        public List<Job> LoadJobs(Guid companyId, string showType, out int jobCount, bool includeData = false)
        {
            // Starts as an empty list rather than null, so a showType that matches none of the
            // branches, or an exception, returns an empty list with jobCount 0.
            List<Job> jobList = new List<Job>();
            jobCount = 0;

            try
            {
                // showType is compared case-sensitively with the ToName() text of each
                // E_JobShowType value. A null showType throws here and is caught below. Every
                // branch takes only active jobs of the company, newest CreatedDate first.
                if (showType.Equals(E_JobShowType.Show10.ToName()))
                {
                    jobList = DataContext.Jobs
                        .Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active)
                        .OrderByDescending(a => a.CreatedDate)
                        .Take(10)
                        .ToList();
                }
                else if (showType.Equals(E_JobShowType.Show20.ToName()))
                {
                    jobList = DataContext.Jobs
                        .Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active)
                        .OrderByDescending(a => a.CreatedDate)
                        .Take(20)
                        .ToList();
                }
                else if (showType.Equals(E_JobShowType.Show50.ToName()))
                {
                    jobList = DataContext.Jobs
                        .Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active)
                        .OrderByDescending(a => a.CreatedDate)
                        .Take(50)
                        .ToList();
                }
                else if (showType.Equals(E_JobShowType.Show100.ToName()))
                {
                    jobList = DataContext.Jobs
                        .Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active)
                        .OrderByDescending(a => a.CreatedDate)
                        .Take(100)
                        .ToList();
                }
                else if (showType.Equals(E_JobShowType.ShowAll.ToName()))
                {
                    // ShowAll is the only branch without Take, so it returns every active job of
                    // the company.
                    jobList = DataContext.Jobs
                        .Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active)
                        .OrderByDescending(a => a.CreatedDate)
                        .ToList();
                }

                if (jobList != null)
                {
                    // The data slots are cleared on the tracked entities after the query has
                    // already read them, so callers get lighter objects but the blobs are still
                    // loaded from the database.
                    if (!includeData)
                    {
                        foreach (Job j in jobList)
                        {
                            j.JobData = null;
                            j.JobData1 = null;
                            j.JobData2 = null;
                        }
                    }

                    // The count is taken separately and ignores the Take limit. For example, a
                    // company with 35 active jobs and Show20 gets a list of 20 jobs and a jobCount
                    // of 35, which a caller can use for paging.
                    jobCount = DataContext.Jobs.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).Count();
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return jobList;
        }

        /// <summary>
        /// Check if the job already exist
        /// </summary>
        /// <param name="companyId"></param>
        /// <param name="jobName"></param>
        /// <returns></returns>
        public bool JobExist(Guid companyId, string jobName)
        {
            // Stays false for any extension not handled below, and also when jobName is null,
            // because the resulting exception is caught.
            bool found = false;
            try
            {
                // Computed once and used as a fallback pattern in every branch when the search
                // with the full name finds nothing.
                string searchName = jobName.NoExtensionFalconJob();

                // Extensions are matched after ToLower, so "Field1.JOB" and "field1.job" take the
                // same branch. The .job branch needs an exact case-insensitive name match, while
                // the other branches match by name prefix.
                if (jobName.ToLower().EndsWith(".job"))
                {
                    found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().Equals(jobName.ToLower()) && a.ActiveState == E_ActiveState.Active);
                    if (!found)
                    {
                        found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().Equals(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active);
                    }
                }
                else if (jobName.ToLower().EndsWith(".pmh") || jobName.ToLower().EndsWith(".prj"))
                {
                    // The extension decides which slot must be non-null: .pmh and .prj need
                    // JobData, .pmd and .dbf need JobData1, and .shp needs JobData2. A row with
                    // the right name but an empty slot does not count as existing.
                    found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(jobName.ToLower()) && a.JobData != null && a.ActiveState == E_ActiveState.Active);
                    if (!found)
                    {
                        found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.JobData != null && a.ActiveState == E_ActiveState.Active);
                    }
                }
                else if (jobName.ToLower().EndsWith(".pmd") || jobName.ToLower().EndsWith(".dbf"))
                {
                    found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(jobName.ToLower()) && a.JobData1 != null && a.ActiveState == E_ActiveState.Active);
                    if (!found)
                    {
                        found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.JobData1 != null && a.ActiveState == E_ActiveState.Active);
                    }
                }
                else if (jobName.ToLower().EndsWith(".shp"))
                {
                    found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(jobName.ToLower()) && a.JobData2 != null && a.ActiveState == E_ActiveState.Active);
                    if (!found)
                    {
                        found = DataContext.Jobs.Any(a => a.CompanyId.Equals(companyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.JobData2 != null && a.ActiveState == E_ActiveState.Active);
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return found;
        }

        public JobsSetupModel LoadJobsSetup()
        {
            return new JobsSetupModel();
        }

        public bool SaveJobsSetup(JobsSetupModel modifiedData)
        {
            return true;
        }

        public bool SaveJobCompleteFlag(Guid jobId)
        {
            // Returns false when no job has this Id or when the update throws. The job's
            // ActiveState is not checked.
            bool result = false;
            try
            {
                // Get existing
                Job modifiedData = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();
                if (modifiedData != null)
                {
                    modifiedData.JobStatus = E_JobStatus.Completed;
                    Save(modifiedData);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public bool SaveJob(Job modelData)
        {
            // Convenience overload that discards the resolved job Id.
            return SaveJob(modelData, out Guid id);
        }

        public bool SaveJob(Job modelData, out Guid jobId)
        {
            bool result = false;
            // Set before the try block so the caller gets the incoming Id if an exception occurs.
            // It is replaced only when an existing row is found and updated.
            jobId = modelData.Id;
            try
            {
                //check first if the job file exist already
                string searchName = modelData.JobName.NoExtensionFalconJob();

                // .job lookups first try searchName and then the full name, both as exact
                // case-insensitive matches, and do not filter on ActiveState. The other extension
                // branches match any active row whose name starts with searchName.
                if (modelData.JobName.ToLower().EndsWith(".job"))
                {
                    Job existingData = DataContext.Jobs.Where(a => a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().Equals(searchName.ToLower())).FirstOrDefault();
                    if (existingData == null)
                    {
                        existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().Equals(modelData.JobName.ToLower())).FirstOrDefault();

                    }

                    // On an update, only the JobData slot, Notes and the LastModified fields are
                    // copied from modelData. The existing row keeps its Id, name and other slots.
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        existingData.JobData = modelData.JobData;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        // A new .job record is marked complete right away, unlike the other
                        // new-record branches, which keep whatever IsJobDataCompleted value
                        // modelData already carries.
                        modelData.IsJobDataCompleted = true;
                        Save(modelData);
                    }
                }
                else if (modelData.JobName.ToLower().EndsWith(".pmd"))
                {
                    Job existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        // .pmd and .dbf write JobData1, .pmh and .prj write JobData, and .shp
                        // writes JobData2. The completeness flag then checks the other slots of
                        // the merged row.
                        existingData.JobData1 = modelData.JobData1;
                        // For .pmd the row counts as complete once JobData is present, which pairs
                        // it with .pmh. The .prj, .dbf and .shp branches require all three slots
                        // instead.
                        existingData.IsJobDataCompleted = existingData.JobData != null;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        Save(modelData);
                    }
                }
                else if (modelData.JobName.ToLower().EndsWith(".pmh"))
                {
                    Job existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        existingData.JobData = modelData.JobData;
                        existingData.IsJobDataCompleted = existingData.JobData1 != null;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        Save(modelData);
                    }
                }
                else if (modelData.JobName.ToLower().EndsWith(".prj"))
                {
                    Job existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        existingData.JobData = modelData.JobData;
                        // Example: a .prj upload creates a row with only JobData. A later .dbf
                        // sets JobData1, but the flag is false because JobData2 is still null. A
                        // .shp upload then sets JobData2, and the flag becomes JobData != null &&
                        // JobData1 != null, which is true.
                        existingData.IsJobDataCompleted = existingData.JobData1 != null && existingData.JobData2 != null;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        Save(modelData);
                    }
                }
                else if (modelData.JobName.ToLower().EndsWith(".dbf"))
                {
                    Job existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        existingData.JobData1 = modelData.JobData1;
                        existingData.IsJobDataCompleted = existingData.JobData != null && existingData.JobData2 != null;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        Save(modelData);
                    }
                }
                else if (modelData.JobName.ToLower().EndsWith(".shp"))
                {
                    Job existingData = DataContext.Jobs.Where(a =>  a.CompanyId.Equals(modelData.CompanyId) && a.JobName.ToLower().StartsWith(searchName.ToLower()) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();
                    if (existingData != null)
                    {
                        jobId = existingData.Id;
                        existingData.JobData2 = modelData.JobData2;
                        existingData.IsJobDataCompleted = existingData.JobData != null && existingData.JobData1 != null;
                        existingData.Notes = modelData.Notes;
                        existingData.LastModified = modelData.LastModified;
                        existingData.LastModifiedBy = modelData.LastModifiedBy;
                        Save(existingData);
                    }
                    else
                    {
                        Save(modelData);
                    }
                }
                else
                {
                    // Any other extension is saved exactly as given, with no lookup for an
                    // existing row.
                    Save(modelData);
                }

                // Reached only when no exception occurred, so true means the chosen Save call
                // returned without throwing.
                result = true;


            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public bool SaveJob(Job modelData, string fileExt)
        {
            bool result = false;
            try
            {
                // Saves the job exactly as given, without the name-based merging done by the
                // two-argument overload.
                Save(modelData);
                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        public bool Save(Guid customerId, Guid aircraftId, Guid jobId)
        {
            bool result = false;

            try
            {
                // Both lookups use FirstOrDefault and are not checked, so an unknown aircraftId or
                // jobId leaves the matching navigation property null in the new link.
                Aircraft modelAircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId)).FirstOrDefault();
                Job modelJob = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();

                // Builds a new AircraftJob link each time it is called. No existing link for the
                // same aircraft and job is looked up first.
                AircraftJob data = new AircraftJob()
                {
                    CustomerId = customerId,
                    AirCraft = modelAircraft,
                    Job = modelJob
                };

                Save(data);

                result = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Update data, the attribute field only
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveAttributeOnly(Job modifiedData)
        {
            // Returns false when no row has modifiedData.Id.
            bool result = false;

            try
            {
                // We need to get the existing data so we don't lose 
                // the other fields 
                Job existingData = DataContext.Jobs.Where(a => a.Id.Equals(modifiedData.Id)).FirstOrDefault();
                if (existingData != null)
                {
                    // Only these six fields are copied. The data slots, ActiveState, JobStatus and
                    // IsJobDataCompleted of the stored row are kept.
                    existingData.JobName = modifiedData.JobName;
                    existingData.LastModified = modifiedData.LastModified;
                    existingData.LastModifiedBy = modifiedData.LastModifiedBy;

                    existingData.Notes = modifiedData.Notes;
                    existingData.Product = modifiedData.Product;
                    existingData.ProductType = modifiedData.ProductType;
                    Save(existingData);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return result;
        }


        public bool Delete(Guid jobId)
        {
            bool result = false;

            try
            {
                // Aircraft links are removed first. If that call returns false, the job row is
                // left unchanged and false is returned.
                result = new AircraftJobRepository().DeleteAircraftJobByJobId(jobId); 
                if (result)
                {
                    // A soft delete: the row is kept, ActiveState is set to Deleted, and the name
                    // gets " DELETED " plus the current UTC time shifted by
                    // CurrentStatus.UTCOffset appended. After the rename, the exact-name lookup in
                    // SaveJob's .job branch, which does not filter on ActiveState, no longer
                    // matches this row.
                    Job data = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();
                    data.JobName = data.JobName + " DELETED " + (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString();
                    data.ActiveState = E_ActiveState.Deleted;
                    Save(data);
                    // The return value of the assignment-data cleanup is not checked. result is
                    // set to true as soon as the job row has been saved.
                    new AssignmentDataRepository().DeleteAssignmentDataCloud(jobId);
                    result = true;

                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Get Aircraft assigned to job
        /// </summary>
        /// <param name="jobList"></param>
        private void GetAssignAircrafts(ref List<Job> jobList)
        {
            // Fills job.AssignAircrafts for each job in jobList. It runs one query per job for its
            // links and one more query per linked aircraft for its log.
            try
            {
                foreach (Job job in jobList)
                {
                    //by default here, remove job data
                    job.JobData = null;

                    // Include loads each link's AirCraft in the same query, so the AirCraft fields
                    // read below are already populated.
                    List<AircraftJob> aircrafts = DataContext.AircraftJobs
                           .Where(a => a.Job.Id.Equals(job.Id))
                           .Include(p => p.AirCraft)
                           .ToList();

                    if (aircrafts.Count > 0)
                    {
                        foreach (AircraftJob aircraft in aircrafts)
                        {
                            // Takes the first AircraftLog row for the aircraft, with no ordering.
                            // AircraftLogId is set to Guid.Empty when the aircraft has no log.
                            AircraftLog alog = DataContext.AircraftLogs.Where(a => a.AircraftId.Equals(aircraft.AirCraft.Id)).FirstOrDefault();
                            job.AssignAircrafts.Add(new AssignedAircraft()
                            {
                                AircraftId = aircraft.AirCraft.Id,
                                AuthorizeCode = aircraft.AirCraft.AuthorizeCode,
                                TailNumber = aircraft.AirCraft.TailNumber,
                                Pilot = aircraft.AirCraft.Pilot,
                                AircraftModel = aircraft.AirCraft.AircraftModel,
                                ConfigType = aircraft.AirCraft.ConfigType,
                                AircraftLogId = alog != null ? alog.Id : Guid.Empty,
                                PilotId = aircraft.AirCraft.PilotId
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so jobs before the failing one keep the aircraft
                // already added and later jobs get none.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

        }

    }
}
