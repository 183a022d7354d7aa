/*
 * Loads, updates and deletes assignment, application, log and setting-profile rows through the
 * repository's Entity Framework DataContext. Each method wraps its work in try/catch, passes any
 * exception to CaptureErrorLog, and returns the result it held at that point instead of throwing.
 * A log counts as the current save log of an application when its LastSaveIndex is 0, and at most
 * one log is meant to carry IsActive. LoadAssignmentDataAndSetActiveLogData and
 * DeactivateCurrentSaveLog work together to keep that flag in place. Swathing settings are stored
 * as LogSettingProfile rows whose DataIndex rises per log. Jobs are deleted softly by renaming and
 * marking them, while logs are removed outright with their child tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Model;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using EntityFramework.MemoryJoin;
using Enums = Fentenor.Enums;

namespace FenteNor.Repository
{
    public partial class LogDataRepository : BaseLogDataRepository
    {
        #region Provider Load Data Methods

        /// <summary>
        /// Loads the Assignment Data by Id. Gets the current save log of the assignment, or creates a new one if there is none,
        /// activates it and saves it when it is new or has changed.
        /// </summary>
        /// <param name="dataId"></param>
        /// <param name="aircraftId"></param>
        /// <param name="companyId"></param>
        /// <param name="logDataId"></param>
        /// <returns></returns>
        public AssignmentData LoadAssignmentDataAndSetActiveLogData(Guid dataId, Guid aircraftId, Guid companyId, ref Guid logDataId)
        {
            AssignmentData result = new AssignmentData();
            try
            {
                bool newLogData = false;
                bool otherChangesDetected = false;
                result = LoadAssignmentDataById(dataId);
                // Only the first task's first application is examined. If TaskList or
                // ApplicationList is empty, FirstOrDefault yields null and the member access
                // throws, which the catch block logs. The current save log is the first log whose
                // LastSaveIndex is 0.
                LogData currentSavedLogData = result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Where(a => a.LastSaveIndex.Equals(0)).FirstOrDefault();
                if (currentSavedLogData == null)
                {
                    // With no log at save index 0, a new active log is built for the given
                    // aircraft and company and attached to that application.
                    currentSavedLogData = new LogData
                    {
                        ApplicationData = result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault(),
                        AircraftId = aircraftId,
                        CompanyId = companyId,
                        IsActive = true
                    };
                    // Every existing log of the application is switched off before the new one is
                    // appended. That leaves the new log as the only active log in this
                    // application's list.
                    foreach (var log in result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList)
                    {
                        log.IsActive = false;
                    }
                    result.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Add(currentSavedLogData);
                    newLogData = true;
                }
                else
                {
                    if (!currentSavedLogData.IsActive)
                    {
                        currentSavedLogData.IsActive = true;
                        newLogData = true;
                    }

                }

                // Aircraft and company changes count only as other changes. They force a save but
                // do not deactivate any other log.
                if (!currentSavedLogData.AircraftId.Equals(aircraftId))
                {
                    currentSavedLogData.AircraftId = aircraftId;
                    otherChangesDetected = true;
                }

                if (!currentSavedLogData.CompanyId.Equals(companyId))
                {
                    currentSavedLogData.CompanyId = companyId;
                    otherChangesDetected = true;
                }

                // Nothing is written when the log was already active and both ids already match.
                // The id is still returned through logDataId.
                if (newLogData || otherChangesDetected)
                {
                    if (newLogData)
                    {
                        // Deactivation runs on a separate repository built from the same
                        // DBEnvironment and DatabaseName, and it runs before this context saves.
                        // The other context therefore still sees the stored flags and clears the
                        // log that was active before this call, not the one being activated here.
                        // Its query is not limited to this application.
                        LogDataRepository repo = new LogDataRepository(DBEnvironment, DatabaseName);
                        repo.DeactivateCurrentSaveLog();
                    }
                    // AddOrUpdate matches on the key. A newly created log is inserted and an
                    // existing one is updated.
                    DataContext.LogDatas.AddOrUpdate(currentSavedLogData);
                    DataContext.SaveChanges();
                }
                logDataId = currentSavedLogData.Id;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns a boolean indicating if an AssignmentData Exist by Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool AssignmentDataExistById(Guid Id)
        {
            bool result = false;
            try
            {
                // Any becomes an existence query in the database. A failed query is logged and
                // reported as false, the same as a missing id.
                result = DataContext.AssignmentDatas.Any(a => a.Id.Equals(Id));
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns a boolean indicating if an ApplicationData Exist by Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool ApplicationDataExistById(Guid Id)
        {
            bool result = false;
            try
            {
                // Same pattern as the assignment check, run against ApplicationDatas.
                result = DataContext.ApplicationDatas.Any(a => a.Id.Equals(Id));
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Returns a boolean indicating if an LogData Exist by Id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public bool LogDataExistById(Guid Id)
        {
            bool result = false;
            try
            {
                // Same pattern, run against LogDatas, whether or not the log is active.
                result = DataContext.LogDatas.Any(a => a.Id.Equals(Id));
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }
        #endregion

        #region Updating of data

        /// <summary>
        /// Updates the Serialized Data for swathing
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveSwathingData(LogSettingProfile modifiedData)
        {
            bool result = false;
            try
            {
                // Looks the profile up by Id. Only SerializedData is copied from modifiedData, so
                // any other field changed on the passed object is ignored.
                LogSettingProfile dbData = DataContext.LogSettingProfiles.Where(a => a.Id.Equals(modifiedData.Id)).FirstOrDefault();
                if (dbData != null)
                {
                    dbData.SerializedData = modifiedData.SerializedData;
                    this.Save(dbData);                    
                }
                // Set whether or not a profile matched, so true only means no exception occurred.
                // An unknown id also returns true.
                result = true;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Restores the Deleted Job
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool RestoreJob(Guid id, string newJobName)
        {
            bool result = false;
            try
            {
                AssignmentData item = DataContext.AssignmentDatas.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (item != null)
                {
                    // Reverses DeleteAssignmentDataLocal. The state goes back to Active and the
                    // name, which that method had suffixed, is replaced by newJobName.
                    item.ActiveState = Enums.E_ActiveState.Active;
                    item.Name = newJobName;
                    this.Save(item);
                }
                // True even when no assignment has this id. False is returned only when an
                // exception is caught.
                result = true;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Saves Swathing Data to Database
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="swathingData"></param>
        /// <returns></returns>
        public bool AddSwathingToLogData(Guid logDataId, Swathing swathingData)
        {
            bool result = false;
            try
            {
                // Only an active log can receive swathing. A missing or inactive log leaves result
                // false and writes nothing.
                LogData logData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId) && a.IsActive).FirstOrDefault();

                if (logData != null)
                {
                    int swathIndex = 1;
                    // The next index is one above the highest swathing DataIndex already stored
                    // for this log, and 1 if there is none. For example, stored indices 1, 2 and 5
                    // give 6. Profiles of other types do not affect the count.
                    LogSettingProfile lastProfile = DataContext.LogSettingProfiles.Where(a => a.LogDataId.Equals(logDataId) && a.ProfileType == Enums.E_LogSettingProfileType.Swathing).OrderByDescending(b => b.DataIndex).FirstOrDefault();
                    if (lastProfile != null)
                    {
                        swathIndex = lastProfile.DataIndex + 1;
                    }

                    // When swathingData is null, no profile is added, but SaveChanges still runs
                    // and the method returns true.
                    if (swathingData != null)
                    {
                        // The swathing object is stored as the string from ToBinaryString.
                        // LoadLastSwathingByLogId later finds it by the highest DataIndex.
                        LogSettingProfile profile = new LogSettingProfile
                        {
                            LogData = logData,
                            DataIndex = swathIndex,
                            IsLegacyData = false,
                            ProfileType = Enums.E_LogSettingProfileType.Swathing,
                            SerializedData = swathingData.ToBinaryString()
                        };
                        DataContext.LogSettingProfiles.Add(profile);
                    }
                    
                    DataContext.SaveChanges();
                    result = true;
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Creates an ophan LogData by ApplicationDataId
        /// </summary>
        /// <param name="applicationDataId"></param>
        /// <param name="swathingData"></param>
        /// <returns></returns>
        public bool CreateOphanLogData(Guid applicationDataId, Swathing swathingData, List<Guid> activePolys, Guid companyId, Guid aircraftId, ref Guid logDataId)
        {
            bool result = false;
            try
            {
                // A log is only created when the application id exists. Otherwise logDataId is
                // left as passed in and false is returned.
                ApplicationData myAppData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(applicationDataId)).FirstOrDefault();
                if (myAppData != null)
                {
                    logDataId = Guid.Empty;
                    // The log is created inactive with LastSaveIndex 1. Since the current log is
                    // looked up by LastSaveIndex 0, LoadAssignmentDataAndSetActiveLogData will not
                    // pick this log.
                    LogData newLogData = new LogData
                    {
                        ApplicationData = myAppData,
                        AircraftId = aircraftId,
                        CompanyId = companyId,
                        IsActive = false,
                        LastSaveIndex = 1
                    };
                    DataContext.LogDatas.AddOrUpdate(newLogData);
                    if (swathingData != null)
                    {
                        // Swathing is stored at DataIndex 2 and the active poly list at DataIndex
                        // 1. A later AddSwathingToLogData counts only swathing profiles, so it
                        // would continue at 3.
                        LogSettingProfile profile = new LogSettingProfile
                        {
                            LogData = newLogData,
                            DataIndex = 2,
                            IsLegacyData = false,
                            ProfileType = Enums.E_LogSettingProfileType.Swathing,
                            SerializedData = swathingData.ToBinaryString()
                        };
                        DataContext.LogSettingProfiles.Add(profile);
                    }

                    // The poly profile is only written for a non-null, non-empty list. An empty
                    // list stores nothing.
                    if (activePolys != null && activePolys.Count > 0)
                    {
                        LogSettingProfile polyProfile = new LogSettingProfile
                        {
                            LogData = newLogData,
                            DataIndex = 1,
                            IsLegacyData = false,
                            ProfileType = Enums.E_LogSettingProfileType.ActiveSwathPolyArray,
                            SerializedData = activePolys.ToBinaryString()
                        };
                        DataContext.LogSettingProfiles.Add(polyProfile);
                    }

                    // The log and any profiles are saved together in one SaveChanges. The new Id
                    // is then read back into logDataId.
                    DataContext.SaveChanges();
                    logDataId = newLogData.Id;
                    result = true;
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Updates the Assignment Data.
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool UpdateAssignmentData(AssignmentData modifiedData)
        {
            bool result = false;
            try
            {
                AssignmentData oriData = this.LoadAssignmentDataById(modifiedData.Id);
                if (oriData != null)
                {
                    // A name change also saves the ActiveState. The new name is copied to the first
                    // task and its first application as well.
                    if (!oriData.Name.Equals(modifiedData.Name))
                    {
                        oriData.Name = modifiedData.Name;
                        oriData.ActiveState = modifiedData.ActiveState;
                        // First() throws when the assignment has no task or the task has no
                        // application. The catch then logs it and returns false.
                        oriData.TaskList.First().Name = modifiedData.Name;
                        oriData.TaskList.First().ApplicationList.First().Name = modifiedData.Name;
                        DataContext.AssignmentDatas.AddOrUpdate(oriData);
                        DataContext.SaveChanges();
                    }
                    else if (!oriData.ActiveState.Equals(modifiedData.ActiveState))
                    {
                        oriData.ActiveState = modifiedData.ActiveState;
                        DataContext.AssignmentDatas.AddOrUpdate(oriData);
                        DataContext.SaveChanges();
                    }
                }
                // True also when oriData is null or nothing differed. False comes only from a
                // caught exception.
                result = true;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Saves the last sync index to the database.
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="lastSyncIndex"></param>
        /// <returns></returns>
        public bool SaveLastSyncIndex(Guid logDataId, int lastSyncIndex)
        {
            bool result = false;
            try
            {
                // Returns false when no log has this id. The log's active flag is not checked.
                LogData currentData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (currentData != null)
                {
                    currentData.LastSyncIndex = lastSyncIndex;
                    // The sync time is UTC plus CurrentStatus.UTCOffset, the same offset used for
                    // LastModified and for the deletion suffix.
                    currentData.LastSyncDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(currentData);
                    result = true;
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Save LogData General Method
        /// </summary>
        /// <param name="logData"></param>
        /// <returns></returns>
        public bool SaveLogData(LogData logData)
        {
            bool result = false;
            try
            {
                // The result is whatever ExecuteBulkDataSave returns for this log, keyed by the
                // log's own ApplicationDataId.
                result = this.ExecuteBulkDataSave(logData, logData.ApplicationDataId);
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Set current logdata to Inactive
        /// </summary>
        public void DeactivateCurrentSaveLog()
        {
            try
            {
                // Only the first active log found anywhere in the table is cleared. If several
                // logs are active, the others keep their flag.
                LogData currentlyActive = DataContext.LogDatas.Where(a => a.IsActive).FirstOrDefault();
                if (currentlyActive != null)
                {
                    currentlyActive.IsActive = false;
                    this.Save(currentlyActive);
                }
            }
            catch(Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
        }

        /// <summary>
        /// Saves a new AssignmentData
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveAssignmentData(AssignmentData modifiedData)
        {
            bool result = false;
            try
            {
                // Add inserts modifiedData and any new entities reachable from it. If a row with
                // the same key exists, SaveChanges fails and false is returned.
                DataContext.AssignmentDatas.Add(modifiedData);
                DataContext.SaveChanges();
                result = true;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Saves the last save index to the database.
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="lastSaveIndex"></param>
        /// <returns></returns>
        public bool SaveLastSaveIndex(Guid logDataId, int lastSaveIndex)
        {
            bool result = false;
            try
            {
                LogData currentData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (currentData != null)
                {
                    // LastSaveIndex is the value tested for 0 when the current save log is chosen.
                    // Storing a nonzero value takes this log out of that role.
                    currentData.LastSaveIndex = lastSaveIndex;
                    currentData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(currentData);
                    result = true;
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Deletes assignment data with null or empty name
        /// </summary>
        /// <returns></returns>
        public bool CleanUpNullJobEntries()
        {
            bool result = false;
            try
            {
                // Removes every assignment whose Name is null or empty. Returns true unless the
                // delete throws.
                this.Delete<AssignmentData>(a => string.IsNullOrEmpty(a.Name));
                result = true;
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }



        #region Delete Assignment Data
        /// <summary>
        /// Deletes an Assignment Data in Local DB. Adds DELETED to Name. Sets the ActiveState to Deleted
        /// </summary>
        /// <param name="assignmentDataId"></param>
        /// <returns></returns>
        public bool DeleteAssignmentDataLocal(Guid assignmentDataId)
        {
            bool result = false;
            try
            {
                // Soft delete: the row stays in the table and RestoreJob can bring it back.
                var item = DataContext.AssignmentDatas.Where(a => a.Id.Equals(assignmentDataId)).FirstOrDefault();
                if (item != null)
                {
                    // The local timestamp is appended to the name. For example, "Field A" becomes
                    // "Field A DELETED " followed by the date and time.
                    item.Name += " DELETED " + (DateTime.UtcNow + CurrentStatus.UTCOffset).ToString();
                    item.ActiveState = Enums.E_ActiveState.Deleted;
                    this.Save<AssignmentData>(item);
                    result = true;
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        /// <summary>
        /// Permanently deletes a logdata by LogDataId
        /// </summary>
        /// <param name="logDataId"></param>
        /// <returns></returns>
        public bool DeleteLogDataByLogDataId(Guid logDataId)
        {
            bool result = false;
            try
            {
                // Each child table is cleared by table name and LogDataId column, with a fresh
                // FentenorDataContext for every call. The child rows are removed before the
                // LogData row itself.
                FentenorDataContext sdc;

                sdc = new FentenorDataContext();
                sdc.BulkDelete("AgLaserLogDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("AIMMSLogDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("BoomPressureDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("DryFlowDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("FlowAppliedDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("FlowTargetDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("GPSDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("GPSStatusDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("LogSettingProfiles", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("MicronairLogDatas", "LogDataId", logDataId.ToString());

                sdc = new FentenorDataContext();
                sdc.BulkDelete("SwathDatas", "LogDataId", logDataId.ToString());

                // The log row is deleted last. If any earlier BulkDelete throws, the remaining
                // tables and the log row stay in place and false is returned.
                this.Delete<LogData>(a => a.Id.Equals(logDataId));
                result = true;
            }
            catch(Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            return result;
        }

        #endregion

        #endregion

        private List<BoomPressureData> LoadBoomPressureData(Guid logDataId)
        {
            List<BoomPressureData> result = new List<BoomPressureData>();

            try
            {
                // MemoryJoiner.FromLocalList turns a one-element in-memory list holding logDataId
                // into a queryable. The database can then join against it.
                var allBPsQ = MemoryJoiner.FromLocalList(DataContext, new[] { new 
                    { 
                        LogDataId = logDataId 
                    }
                });
                // Joins boom pressure rows on LogDataId and projects five columns into an
                // anonymous type, because LINQ to Entities cannot construct a mapped entity type
                // inside a query.
                var allBPs = DataContext.BoomPressureDatas.Join(allBPsQ, p => new 
                    { 
                        LogDataId = p.LogDataId 
                    }, q => new { q.LogDataId }, (p, q) => new 
                    { 
                        p.DualBoomPressure, 
                        p.PrimaryBoomPressure, 
                        p.Id, 
                        p.DataIndex , 
                        p.LogDataId 
                    }).ToList();
                // Runs after ToList, so the BoomPressureData objects are built in memory from the
                // projected columns.
                result = allBPs.Select(p => new BoomPressureData() { 
                        DualBoomPressure = p.DualBoomPressure, 
                        PrimaryBoomPressure = p.PrimaryBoomPressure,
                        Id = p.Id ,
                        DataIndex =  p.DataIndex,
                        LogDataId = p.LogDataId
                    }).ToList();
            }
            catch(Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            // The rows come back sorted by DataIndex. After a caught exception the list is empty.
            return result.OrderBy(a => a.DataIndex).ToList();
        }

        private List<LogSettingProfile> LoadLastSwathingByLogId(Guid logDataId)
        {
            List<LogSettingProfile> result = new List<LogSettingProfile>();
            try
            {
                // Uses the same query as AddSwathingToLogData, so the list holds at most one
                // profile: the swathing profile with the highest DataIndex for this log.
                LogSettingProfile lastProfile = DataContext.LogSettingProfiles.Where(a => a.LogDataId.Equals(logDataId) && a.ProfileType == Enums.E_LogSettingProfileType.Swathing).OrderByDescending(b => b.DataIndex).FirstOrDefault();
                if (lastProfile != null)
                {
                    result.Add(lastProfile);
                }
            }
            catch (Exception exc)
            {
                this.CaptureErrorLog(LogDataRepository.CODE_FILE, Environment.UserName, Environment.MachineName, exc.ToString());
            }
            // Returns an empty list when the log has no swathing profile or the query throws.
            return result.OrderBy(a => a.DataIndex).ToList();
        }



    }
}
