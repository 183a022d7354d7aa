/*
 * Reads and writes aircraft through the Entity Framework context that the base repository creates
 * on first use. Most queries filter by company id and keep only aircraft whose ActiveState is
 * Active. Some checks hand work to fresh instances of AssignmentDataRepository, UnitRepository and
 * AircraftJobRepository. Each method declared here catches its own exceptions, logs them through
 * the inherited CaptureErrorLog and returns a default: an empty list, Guid.Empty, null, a new
 * Aircraft or false. Delete is a soft delete done in three steps in a set order, and each step
 * runs only if the one before it succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using Fentenor.Enums;
using Fentenor.Model;

namespace FenteNor.Repository
{
    public class AircraftRepository : BaseRepository<FentenorDataContext>
    {
        /// <summary>
        /// App name stored in every error log row written from this class.
        /// </summary>
        private const string CODE_FILE = "AircraftRepository";
        #region To Sync

        /// <summary>
        /// Returns the company's active aircraft that are attached to an active unit and also have
        /// an active assignment.
        /// </summary>
        public List<Aircraft> GetActiveAircraftByCompany(Guid companyId)
        {
            List<Aircraft> returnData = new List<Aircraft>();
            try
            {
                // Both lists are loaded with ToList, so the unit check below runs in memory while
                // the assignment check still queries once per aircraft. Example: 3 active
                // aircraft, 2 of them in active units, and 1 of those 2 with a non-empty job id
                // gives a list of 1.
                List<Aircraft> aircraftList = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).ToList();

                List<Unit> unitAircraftList = DataContext.Units.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).ToList();

                foreach (Aircraft aircraft in aircraftList)
                {
                    if (unitAircraftList.Any(a => a.AircraftId.Equals(aircraft.Id)))
                    {
                        // A Guid.Empty result is read as no active assignment. A new
                        // AssignmentDataRepository is created for each aircraft that passes the
                        // unit check.
                        Guid jobId = new AssignmentDataRepository().GetActiveDataByAircraft(aircraft);

                        if (!jobId.Equals(Guid.Empty))
                        {
                            returnData.Add(aircraft);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The aircraft added before the failure are still returned, so the caller can get
                // a partial list with no error signal.
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }
        #endregion End To Sync

        /// <summary>
        /// Takes the first aircraft row with no filter or ordering.
        /// </summary>
        public Aircraft LoadLocalAircraft()
        {
            // An empty table or a failure yields a default Aircraft instead of null, so callers
            // cannot test for null to find out that nothing was there.
            Aircraft returnData = new Aircraft();
            try
            {
                Aircraft localAircraft = DataContext.Aircrafts.FirstOrDefault();

                if (localAircraft != null)
                {
                    returnData = localAircraft;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }

        /// <summary>
        /// Gives Guid.Empty both when no aircraft has this id and when the query fails.
        /// </summary>
        public Guid GetCompanyByAircraftId(Guid aircraftId)
        {
            Guid returnData = Guid.Empty;
            try
            {
                Aircraft aircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId)).FirstOrDefault();

                if (aircraft != null)
                {
                    returnData = aircraft.CompanyId;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                returnData = Guid.Empty;
            }
            return returnData;
        }


        /// <summary>
        /// Returns the whole Aircraft entity, or null unless both the aircraft with this code and
        /// its company are active.
        /// </summary>
        public Aircraft GetAircraftIdByAuthorizeCode(string authorizeCode)
        {
            Aircraft returnData = null;
            try
            {
                returnData = DataContext.Aircrafts.Where(a => a.AuthorizeCode.Equals(authorizeCode) && a.ActiveState == E_ActiveState.Active).FirstOrDefault();

                if (returnData != null)
                {
                    // The company is checked in a second query. Example: an active aircraft under
                    // an inactive company gives null.
                    if (!DataContext.Companies.Where(a => a.Id == returnData.CompanyId && a.ActiveState == E_ActiveState.Active).Any())
                    {
                        returnData = null;
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }

        public List<Aircraft> LoadAll(Guid companyId)
        {
            var returnData = new List<Aircraft>();

            try
            {
                // Sorted by TailNumber. A failure leaves the empty list.
                returnData = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).OrderBy(a => a.TailNumber).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnData;
        }

        /// <summary>
        /// Returns the company's active aircraft that are not yet linked to the given job, sorted
        /// by TailNumber.
        /// </summary>
        public List<Aircraft> LoadUnassignedAircraft(Guid companyId, Guid jobId)
        {
            var returnData = new List<Aircraft>();

            try
            {
                List<Aircraft> aircraftList = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).OrderBy(a => a.TailNumber).ToList();

                if (aircraftList.Count.Equals(0))
                {
                    return returnData;
                }

                // Example: link rows for job J name aircraft A and B, and the company has A, B and
                // C, so only C is returned.
                List<Guid> aircraftIds = DataContext.AircraftJobs.Where(a => a.Job.Id.Equals(jobId)).Select(a => a.AirCraft.Id).ToList();

                if (aircraftIds != null && aircraftIds.Count > 0)
                {
                    foreach (var aircraft in aircraftList)
                    {
                        if (!aircraftIds.Contains(aircraft.Id))
                        {
                            returnData.Add(aircraft);
                        }
                    }
                }
                else
                {
                    // When no link row exists for this job id, each aircraft is checked by job
                    // name through JobAssignedToAircraft, one query per aircraft. An aircraft that
                    // already carries a different job with the same name is therefore left out.
                    foreach (var aircraft in aircraftList)
                    {
                        if (!JobAssignedToAircraft(aircraft.Id, jobId))
                        {
                            returnData.Add(aircraft);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            // The early return above hands back the bare empty list. This path returns a new list
            // sorted by TailNumber.
            return returnData.OrderBy(a => a.TailNumber).ToList();
        }

        /// <summary>
        /// Returns the company's active aircraft that no Unit row of the company references.
        /// </summary>
        public List<Aircraft> LoadUnassignedAircraftToUnit(Guid companyId)
        {
            var returnData = new List<Aircraft>();

            try
            {
                List<Aircraft> aircraftList = DataContext.Aircrafts.Where(a => a.CompanyId.Equals(companyId) && a.ActiveState == E_ActiveState.Active).OrderBy(a => a.TailNumber).ToList();

                if (aircraftList.Count.Equals(0))
                {
                    return returnData;
                }

                // Units are not filtered by ActiveState, so an aircraft held by an inactive unit
                // is still left out. Example: aircraft A, B and C, where an inactive unit holds B,
                // gives A and C.
                List<Guid> aircraftIds = DataContext.Units.Where(a => a.CompanyId.Equals(companyId)).Select(a => a.AircraftId).ToList();

                if (aircraftIds != null && aircraftIds.Count > 0)
                {
                    foreach (var aircraft in aircraftList)
                    {
                        if (!aircraftIds.Contains(aircraft.Id))
                        {
                            returnData.Add(aircraft);
                        }
                    }
                }
                else
                {
                    returnData.AddRange(aircraftList);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return returnData.OrderBy(a => a.TailNumber).ToList();
        }

        /// <summary>
        /// Finds an existing row by id first and then by TailNumber. Only ActiveState, TailNumber
        /// and Pilot are copied onto it. Example: an unknown id whose tail number matches row Y
        /// updates Y, and Y keeps its own id.
        /// </summary>
        public bool SaveLocal(Aircraft aircraft)
        {
            bool returnValue = false;
            try
            {
                Aircraft savedData = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraft.Id)).FirstOrDefault();
                if (savedData == null)
                {
                    savedData = DataContext.Aircrafts.Where(a => a.TailNumber.Equals(aircraft.TailNumber)).FirstOrDefault();
                }

                if (savedData != null)
                {
                    savedData.ActiveState = aircraft.ActiveState;
                    savedData.TailNumber = aircraft.TailNumber;
                    savedData.Pilot = aircraft.Pilot;
                    // Local time is taken as UTC plus CurrentStatus.UTCOffset, the same rule the
                    // error log uses.
                    savedData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                else
                {
                    // With no match, the incoming instance is inserted as it is.
                    savedData = aircraft;
                }

                // The inherited Save calls AddOrUpdate, which matches on the key, and then calls
                // SaveChanges.
                this.Save(savedData);
                returnValue = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return returnValue;
        }

        public bool Save(Guid customerId, Guid aircraftId, Guid jobId)
        {
            bool returnValue = false;

            try
            {
                Aircraft aircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId)).FirstOrDefault();
                Job job = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();
                // Aircraft and Job are loaded through the same context that saves the link, so
                // they are tracked as existing rows and not added again.
                AircraftJob aircraftJob = new AircraftJob
                {
                    CustomerId = customerId,
                    AirCraft = aircraft,
                    Job = job
                };

                this.Save(aircraftJob);
                returnValue = true;
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
            return returnValue;
        }

        public bool Delete(Guid aircraftId)
        {
            bool isDone = false;
            try
            {
                // Removes the aircraft from its unit first. The job links are deleted only if that
                // returned true.
                isDone = new UnitRepository().RemoveAircraftFromUnit(aircraftId);
                if (isDone)
                {
                    isDone = new AircraftJobRepository().DeleteAircraftJobByAircraftId(aircraftId);
                }

                if (isDone)
                {
                    Aircraft aircraft = DataContext.Aircrafts.Where(a => a.Id.Equals(aircraftId)).FirstOrDefault();
                    // An unknown id makes aircraft null here. The exception that follows is logged
                    // and the method returns false, after the unit and job steps have already run.
                    aircraft.ActiveState = E_ActiveState.InActive;
                    this.Save(aircraft);
                    isDone = true;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                isDone = false;
            }
            return isDone;
        }

        /// <summary>
        /// Appends to each aircraft's AssignedJobs its linked jobs that are active and not
        /// completed, with one query per aircraft. Include loads Job together with each link.
        /// Calling this twice on the same list adds the entries again.
        /// </summary>
        private void GetAssignJobs(ref List<Aircraft> aircraftList)
        {
            try
            {
                foreach (Aircraft aircraft in aircraftList)
                {
                    List<AircraftJob> jobList = DataContext.AircraftJobs.Where(a => a.AirCraft.Id.Equals(aircraft.Id)
                                                                                      && a.Job.JobStatus != E_JobStatus.Completed
                                                                                      && a.Job.ActiveState == E_ActiveState.Active).Include(a => a.Job).ToList();
                    if (jobList.Count > 0)
                    {
                        foreach (AircraftJob job in jobList)
                        {
                            aircraft.AssignedJobs.Add(new AssignedJob
                            {
                                JobId = job.Job.Id,
                                JobName = job.Job.JobName,
                                ProductType = job.Job.ProductType,
                                Product = job.Job.Product,
                                Notes = job.Job.Notes
                            });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
        }

        /// <summary>
        /// True when any job in the aircraft's list from AircraftJobRepository has the same name as
        /// the given job, compared after Trim and ToLower. For example, " Spray A" matches "spray
        /// a". An unknown job id gives false.
        /// </summary>
        private bool JobAssignedToAircraft(Guid aircraftId, Guid jobId)
        {
            bool returnData = false;

            try
            {
                Job job = DataContext.Jobs.Where(a => a.Id.Equals(jobId)).FirstOrDefault();

                if (job != null)
                {
                    returnData = new AircraftJobRepository().LoadAircraftJobList(aircraftId).Any(a => a.JobName.Trim().ToLower().Equals(job.JobName.Trim().ToLower()));
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return returnData;
        }
    }
}
