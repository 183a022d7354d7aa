/*
 * Writes assignment, log, GPS, profile and aircraft-assignment records through the Entity
 * Framework DataContext, so that aircraft assignments, their log files and their GPS points reach
 * the store. Most methods follow the same pattern: look up the row by id, change a few fields,
 * persist with Save or SaveChanges, and report success as a bool. Every exception is sent to
 * CaptureErrorLog rather than rethrown. The log methods share the LogData IsActive flag and its
 * LastSaveIndex/LastSyncIndex pair. SaveGPSDataToCloud reads that pair to reject overlapping
 * batches, and it uses fresh repository instances to advance the indexes or roll them back.
 */
#region Using Directives
using Fentenor.Enums;
using Fentenor.Model;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
#endregion


namespace FenteNor.Repository
{
    /// <summary>
    /// This is the repository for the Assignment Data
    /// </summary>
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {
        #region public Statics
        #endregion
        #region public Functions
        /// <summary>
        /// Creates an inactive LogData under an existing ApplicationData, with optional swathing
        /// and target-id setting profiles. It returns false and leaves logDataId untouched when the
        /// ApplicationData does not exist.
        /// </summary>
        public bool CreateOphanLogData(Guid applicationDataId, Swathing swathingData, List<Guid> activePolys, Guid companyId, Guid aircraftId, ref Guid logDataId)
        {
            bool retVal = false;
            try
            {
                var appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(applicationDataId)).FirstOrDefault();
                if(appData != null)
                {                    
                    // Cleared only once the parent is found, so if SaveChanges throws afterwards
                    // the caller gets Guid.Empty together with false.
                    logDataId = Guid.Empty;

                    // A new log starts inactive with LastSaveIndex 1, so the first GPS batch later
                    // checked against it must have indexes above 1.
                    var aLog = new LogData
                    {
                        ApplicationData = appData,
                        AircraftId = aircraftId,
                        CompanyId = companyId,
                        IsActive = false,
                        LastSaveIndex = 1
                    };

                    DataContext.LogDatas.AddOrUpdate(aLog);

                    if (swathingData != null)
                    {
                        // The swathing profile takes DataIndex 2 and the target-id profile takes
                        // DataIndex 1. Each is added only when its input is present.
                        var swathProfile = new LogSettingProfile
                        {
                            LogData = aLog,
                            DataIndex = 2,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.lspSwathing,
                            SerializedData = swathingData.ToBinaryString()
                        };

                        DataContext.LogSettingProfiles.Add(swathProfile);
                    }

                    // An empty polygon list is treated like null, so no target-id profile is
                    // written for it.
                    if(activePolys != null && activePolys.Count > 0)
                    {
                        LogSettingProfile activeProfile = new LogSettingProfile
                        {
                            LogData = aLog,
                            DataIndex = 1,
                            IsLegacyData = false,
                            ProfileType = E_LogSettingProfileType.lsp_TargetId,
                            SerializedData = activePolys.ToBinaryString()
                        };

                        DataContext.LogSettingProfiles.Add(activeProfile);
                    }

                        // One SaveChanges call persists the log and both profiles together.
                        DataContext.SaveChanges();
                    // Read after SaveChanges, so the caller gets the key that the saved entity
                    // holds.
                    logDataId = aLog.Id;
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the Application Data Profile
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveApplicationDataProfile(ApplicationDataProfile modifiedData)
        {
            bool retVal = false;
            try
            {
                bool doSave = false;
                // The ApplicationDataId and ProfileType pair is the lookup key, and only the first
                // match is updated.
                ApplicationDataProfile appProfile = DataContext.ApplicationDataProfiles.Where(a => a.ApplicationDataId.Equals(modifiedData.ApplicationDataId) && a.ProfileType == modifiedData.ProfileType).FirstOrDefault();
                // When no profile exists, the new one is inserted only if its ApplicationData
                // exists. When the parent is missing, nothing is written, yet the method still
                // returns true.
                if (appProfile == null)
                {
                    ApplicationData appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(modifiedData.ApplicationDataId)).FirstOrDefault();
                    if (appData != null)
                    {
                        modifiedData.ApplicationData = appData;
                        DataContext.ApplicationDataProfiles.Add(modifiedData);
                        doSave = true;
                    }
                }
                else
                {
                    // do the update
                    appProfile.DataIndex = modifiedData.DataIndex;
                    // Only DataIndex and SerializedData are copied onto the stored profile. Its
                    // other fields keep their stored values.
                    appProfile.SerializedData = modifiedData.SerializedData;
                    DataContext.ApplicationDataProfiles.AddOrUpdate(appProfile);
                    doSave = true;
                }

                if (doSave)
                {
                    DataContext.SaveChanges();
                }
                // True covers insert, update and the case where nothing was saved. False comes
                // only from an exception.
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// this will save the manual flags from the User Interface it doesnt matter if it has the flag set already
        /// </summary>
        /// <param name="assignmentDataId"></param>
        /// <returns></returns>
        public bool SaveJobCompleteFlag(Guid assignmentDataId)
        {
            bool retVal = false;
            try
            {
                var dataToSave = DataContext.AssignmentDatas.Where(a => a.Id.Equals(assignmentDataId)).FirstOrDefault();
                if (dataToSave != null)
                {
                    // set to the done state
                    dataToSave.ActiveState = E_ActiveState.CompleteJob;
                    this.Save(dataToSave);

                    // Guid.Empty means no job is linked, so the job-level flag is skipped.
                    if (!dataToSave.JobId.Equals(Guid.Empty))
                    {
                        var retJobRepo = new JobRepository();
                        retVal = retJobRepo.SaveJobCompleteFlag(dataToSave.JobId);
                    }
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the oncloud flag so the ai will know what the user saw
        /// </summary>
        /// <param name="id"></param>
        public bool SaveOncloudFlag(Guid id)
        {
            bool retVal = false;
            try
            {
                var dataToSave = DataContext.AssignmentDatas.Where(a => a.Id.Equals(id)).FirstOrDefault();
                if (dataToSave != null)
                {
                    dataToSave.OnCloud = true;
                    this.Save(dataToSave);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will deactivated the active log data
        /// </summary>
        /// <param name="aircraftId"></param>
        /// <param name="logDataId"></param>
        public void DeactivateActiveLogDataByAircraftId(Guid aircraftId, Guid logDataId)
        {
            try
            {
                // The id exclusion leaves the named log's state unchanged, whether it was active
                // or not.
                var logsToDeactivate = DataContext.LogDatas.Where(a => a.IsActive && a.AircraftId.Equals(aircraftId) && !a.Id.Equals(logDataId)).ToList();
                if (logsToDeactivate != null && logsToDeactivate.Count > 0)
                {
                    foreach (var aLog in logsToDeactivate)
                    {
                        aLog.IsActive = false;
                        DataContext.LogDatas.AddOrUpdate(aLog);
                    }

                    // One SaveChanges call covers the whole batch of deactivated logs.
                    DataContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
        }

        /// <summary>
        /// this will set the save state to false
        /// </summary>
        public void DeactivateCurrentSaveLog()
        {
            // The query does not filter by aircraft. Only the first active LogData found anywhere
            // is cleared, and any further active rows stay active.
            try
            {
                var aLog = DataContext.LogDatas.Where(a => a.IsActive).FirstOrDefault();
                if(aLog != null)
                {
                    aLog.IsActive = false;
                    this.Save(aLog);
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
        }

        /// <summary>
        /// this will set the save state to true
        /// </summary>
        /// <param name="logDataId"></param>
        public void ActivateCurrentSaveLog(Guid logDataId)
        {
            try
            {
                // The other active log is deactivated only when the target log exists. An unknown
                // id therefore changes nothing.
                var aLog = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (aLog != null)
                {
                    // deactivate the current
                    DeactivateCurrentSaveLog();

                    aLog.IsActive = true;
                    this.Save(aLog);
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }
        }

        /// <summary>
        /// this will save the last save index only
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="lastSaveIndex"></param>
        /// <returns></returns>
        public bool SaveLastSaveIndex(Guid logDataId, int lastSaveIndex)
        {
            bool retVal = false;
            try
            {
                var aLog = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (aLog != null)
                {
                    aLog.LastSaveIndex = lastSaveIndex;
                    // The timestamp is UtcNow shifted by CurrentStatus.UTCOffset, the same rule
                    // used for LastSyncDate and the aircraft-assignment timestamps.
                    aLog.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(aLog);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the last sync date index
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="lastSyncIndex"></param>
        /// <returns></returns>
        public bool SaveLastSyncIndex(Guid logDataId, int lastSyncIndex)
        {
            bool retVal = false;
            try
            {
                var aLog = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (aLog != null)
                {
                    aLog.LastSyncIndex = lastSyncIndex;
                    aLog.LastSyncDate = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(aLog);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }


        /// <summary>
        /// this will save both data indexes
        /// </summary>
        /// <param name="logDataId"></param>
        /// <param name="dataIndex"></param>
        /// <returns></returns>
        public bool SaveLogDataIndexes(Guid logDataId, int dataIndex, string caller)
        {
            bool retVal = false;
            try
            {
                var aLog = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                if (aLog != null)
                {

                    // Built before the fields change, so it records the old values. For example,
                    // old 40/35 and dataIndex 50 give "Update LastSaveIndex: 40 | LastSyncIndex:
                    // 35 | To: 50 | LogDataId: …".
                    string logString = string.Format("Update LastSaveIndex: {0} | LastSyncIndex: {1} | To: {2} | LogDataId: {3}", aLog.LastSaveIndex, aLog.LastSyncIndex, dataIndex, logDataId.ToString());

                    aLog.LastSaveIndex = dataIndex;
                    aLog.LastSyncIndex = dataIndex;
                    aLog.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(aLog);
                    retVal = true;

                    // Logged only after a successful Save. A missing log writes no audit line and
                    // returns false.
                    this.CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, logString);
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, caller, Environment.MachineName, ex.ToString());
            }

            return retVal;

        }

        /// <summary>
        /// this will save the get files command
        /// </summary>
        /// <param name="model"></param>
        /// <param name="userName"></param>
        /// <returns></returns>
        public bool SaveGetFilesRequest(GetFilesModel model, string userName)
        {
            bool retVal = false;
            try
            {
                var modifiedData = new AssignmentData
                {
                    Name = string.Format("Get Files By {0}", userName),
                    GetFilesCommand = model.ToBinaryString(),
                    CreatedBy = userName,
                    LastModifiedBy = userName
                };
                // This must run before the AircraftAssignment is built, because the link reads
                // modifiedData.Id.
                this.Save(modifiedData);


                // connect the files to the aircraft
                var addAssignment = new AircraftAssignment
                {
                    AircraftId = model.AircraftId,
                    AssignmentDataId = modifiedData.Id,
                    CreatedBy = userName,
                    LastModifiedBy = userName
                };
                this.Save(addAssignment);
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the aircraft and assignment data in the cloud so the airctaft
        /// will be able to pick up the files.
        /// </summary>
        /// <param name="aircraftId"></param>
        /// <param name="jobId"></param>
        /// <param name="userName"></param>
        public bool SaveAircraftAssignmentToCloud(Guid aircraftId, Guid jobId, string userName)
        {
            bool retVal = false;
            try
            {
                // do the assignment data first
                List<AssignmentData> taskList = DataContext.AssignmentDatas.Where(a => a.JobId.Equals(jobId)).Include(t => t.TaskList.Select(a => a.ApplicationList)).ToList();
                // The first assignment is the default choice. When the job has none, it is null
                // and building the link below throws, so the method returns false.
                AssignmentData foundData = taskList.FirstOrDefault();
                if (taskList != null && taskList.Count > 1)
                {
                    // The first assignment whose first task's first application has Notes equal to
                    // ".shp" or ".pmh" (trimmed, any case) wins, and list order decides between
                    // the two kinds. For example, Notes "", " .PMH ", ".shp" select the second
                    // entry.
                    foreach (var aData in taskList)
                    {
                        // An assignment with no task or no application makes this line throw,
                        // which ends the whole call with false.
                        var notes = aData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().Notes;
                        if (!string.IsNullOrEmpty(notes) && notes.Trim().ToLower().Equals(".shp"))
                        {
                            foundData = aData;
                            break;
                        }
                        else if (!string.IsNullOrEmpty(notes) && notes.Trim().ToLower().Equals(".pmh"))
                        {
                            foundData = aData;
                            break;
                        }
                    }
                }

                // connect the files to the aircraft
                var addedAssignment = new AircraftAssignment
                {
                    AircraftId = aircraftId,
                    AssignmentDataId = foundData.Id,
                    CreatedBy = userName,
                    LastModifiedBy = userName
                };
                this.Save(addedAssignment);
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the aircraft and assignment data in the cloud so the airctaft
        /// will be able to pick up the files.
        /// </summary>
        /// <param name="aircraftId"></param>
        /// <param name="userName"></param>
        public bool SaveAircraftPresetAssignmentToCloud(Guid aircraftId, string userName)
        {
            bool retVal = false;
            try
            {
                // assignmentdataid is the preset program id
                var addData = new AircraftAssignment
                {
                    AircraftId = aircraftId,
                    AssignmentDataId = new Guid("DA2E2377-A0C4-450E-96F7-BF57B240D7D0"), // this is presets
                    CreatedBy = userName,
                    LastModifiedBy = userName
                };
                this.Save(addData);
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the aircraft assignment flag, this will only work if not done
        /// </summary>
        /// <param name="aircraftId"></param>
        /// <param name="assignmentDataId"></param>
        /// <returns></returns>
        public bool SaveAircraftAssignmentFlagLocally(Guid aircraftId, Guid assignmentDataId, bool downloaded)
        {
            bool retVal = false;

            try
            {
                // Links already marked downloaded are excluded, so an aircraft/assignment pair
                // that was downloaded before falls through to the insert branch.
                var curData = DataContext.AircraftAssignments.Where(a => a.AircraftId.Equals(aircraftId) && a.AssignmentDataId.Equals(assignmentDataId) && !a.Downloaded).FirstOrDefault();
                if (curData != null)
                {
                    curData.Downloaded = downloaded;
                    curData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                }
                else
                {
                    // The new link carries only the two ids. The downloaded argument is not
                    // applied here, and no LastModified is set.
                    curData = new AircraftAssignment
                    {
                        AircraftId = aircraftId,
                        AssignmentDataId = assignmentDataId
                    };
                }

                this.Save(curData);
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the aircraft assignment flag down in the cloud
        /// </summary>
        /// <param name="aircraftId"></param>
        /// <param name="assignmentDataId"></param>
        /// <returns></returns>
        public bool SaveAircraftAssignmentFlag(Guid aircraftId, Guid assignmentDataId)
        {
            bool retVal = false;
            try
            {
                var curData = DataContext.AircraftAssignments.Where(a => a.AircraftId.Equals(aircraftId) && a.AssignmentDataId.Equals(assignmentDataId)).FirstOrDefault();
                if (curData != null)
                {
                    curData.Downloaded = true;
                    curData.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    this.Save(curData);
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will bulk insert just the gps data for the current file
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveGPSDataToCloud(string userName, LogData modifiedData, ref bool isDuplicateException)
        {
            bool retVal = true;
            try
            {


                // firstIndex holds the highest DataIndex of the batch and lastIndex the lowest. An
                // empty GPSDataList makes Max throw, so the catch returns false.
                int firstIndex = modifiedData.GPSDataList.Max(a => a.DataIndex);
                int lastIndex = modifiedData.GPSDataList.Min(a => a.DataIndex);
                // oldLastIndex starts at the batch maximum and is replaced by the stored
                // LastSyncIndex when the log exists. The failure rollback uses it.
                int oldLastIndex = firstIndex;

                // An incoming active log deactivates the aircraft's other active logs, excluding
                // itself, before anything else is written.
                if (modifiedData.IsActive)
                {
                    var logRepo = new AssignmentDataRepository();
                    logRepo.DeactivateActiveLogDataByAircraftId(modifiedData.AircraftId, modifiedData.Id);
                }

                // we need to determine if we are going to overwrite this data, check cloud data indexes against datacol indexes to see if duplicate
                var logToCheck = DataContext.LogDatas.Where(a => a.Id.Equals(modifiedData.Id)).FirstOrDefault();
                if (logToCheck != null)
                {
                    // if the cloudLastSaveIndex is greater then our starting index it plays a risk of the data already being in the machine or if we are in wrong index range we may be messing up the data somewhere else throw back to AI layer
                    int cloudLastSaveIndex = logToCheck.LastSaveIndex;
                    oldLastIndex = logToCheck.LastSyncIndex;
                    if (cloudLastSaveIndex > 0)
                    {
                        // The batch is a duplicate when its highest index is not above the stored
                        // LastSaveIndex, or its lowest index is below it. With a stored value of
                        // 100, 101–150 and 100–150 pass, while 90–120 and 80–99 are rejected.
                        if (firstIndex <= cloudLastSaveIndex || lastIndex < cloudLastSaveIndex)
                        {
                            // The early return skips the rollback and the sync-index update. The
                            // caller sees false with isDuplicateException set.
                            isDuplicateException = true;
                            return false;
                        }
                    }

                    var logRepo = new AssignmentDataRepository();
                    // save the last save index
                    retVal = logRepo.SaveLastSaveIndex(modifiedData.Id, firstIndex);
                    if (retVal)
                    {
                        if (modifiedData.GPSDataList.Count > 0)
                        {


                            // The bulk insert runs on its own FentenorDataContext, separate from
                            // this repository's DataContext. It receives the index range plus the
                            // previous sync index and can set isDuplicateException itself.
                            var testConnDC = new FentenorDataContext();

                            // then insert the data
                            retVal = testConnDC.BulkInsertLogDataProcessCloud(lastIndex, firstIndex, oldLastIndex, userName, modifiedData, new Dictionary<string, string>
                                                                            {
                                                                                {"LogDataId", modifiedData.Id.ToString() }
                                                                            }, out isDuplicateException);
                        }
                    }
                }
                else
                {
                    // try within the modified data
                    var appData = DataContext.ApplicationDatas.Where(a => a.Id.Equals(modifiedData.ApplicationDataId)).FirstOrDefault();
                    if (appData != null)
                    {
                        modifiedData.ApplicationData = appData;
                        DataContext.LogDatas.Add(modifiedData);
                    }

                    DataContext.SaveChanges();
                    retVal = new AssignmentDataRepository().SaveLastSaveIndex(modifiedData.Id, firstIndex);

                }

                // Only after a fully successful save does LastSyncIndex catch up to the batch
                // maximum, which is the value the next batch's rollback point is taken from.
                if (retVal)
                {
                    retVal = new AssignmentDataRepository().SaveLastSyncIndex(modifiedData.Id, firstIndex);
                }
                else
                {
                    // The rollback applies only to logs that already existed. It writes the old
                    // LastSyncIndex back into LastSaveIndex, so a retry of the same range is not
                    // rejected as a duplicate.
                    if (logToCheck != null)
                    {
                        new AssignmentDataRepository().SaveLastSaveIndex(logToCheck.Id, oldLastIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                this.CaptureErrorLog(CODE_FILE, userName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the gps data that is coming from the airplane computer after overlap has been determined
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <param name="listToSave"></param>
        /// <returns></returns>
        public bool SaveGPSData(AssignmentData modifiedData, List<GPSData> listToSave)
        {
            bool retVal = false;
            try
            {
                if (!DataContext.AssignmentDatas.Any(a => a.Id.Equals(modifiedData.Id)))
                {
                    // For a new assignment, the points hang off the active log and the whole
                    // object graph is inserted at once.
                    modifiedData.TaskList[0].ApplicationList[0].LogList.Where(a => a.IsActive).FirstOrDefault().GPSDataList.AddRange(listToSave);
                    // LastSaveIndex takes the DataIndex of the list's last element, not its
                    // highest, so the list is expected to be in ascending index order.
                    modifiedData.TaskList[0].ApplicationList[0].LogList.Where(a => a.IsActive).FirstOrDefault().LastSaveIndex = listToSave.LastOrDefault().DataIndex;
                    DataContext.AssignmentDatas.Add(modifiedData);
                    retVal = true;
                }
                else
                {
                    // For an existing assignment, only the active log's id is taken from
                    // modifiedData. The points are attached to the stored LogData row.
                    var logDataId = modifiedData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.Where(a => a.IsActive).FirstOrDefault().Id;
                    var logData = DataContext.LogDatas.Where(a => a.Id.Equals(logDataId)).FirstOrDefault();
                    logData.LastSaveIndex = listToSave.LastOrDefault().DataIndex;

                    foreach (var aGPS in listToSave)
                    {
                        aGPS.LogData = logData;
                        DataContext.GPSDatas.Add(aGPS);
                    }

                    retVal = true;
                }

                if (retVal)
                {
                    // One SaveChanges call persists both the points and the new LastSaveIndex.
                    DataContext.SaveChanges();
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// this will save the assignment data
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveAssignmentData(AssignmentData modifiedData)
        {
            bool retVal = false;
            try
            {
                var curItem = LoadDataById(modifiedData.Id, false);
                if (curItem == null)
                {
                    DataContext.AssignmentDatas.Add(modifiedData);
                    DataContext.SaveChanges();
                }
                else if (!curItem.Name.Equals(modifiedData.Name))
                {
                    curItem.Name = modifiedData.Name;
                    curItem.ActiveState = modifiedData.ActiveState;
                    curItem.TaskList.First().Name = modifiedData.Name;
                    curItem.TaskList.First().ApplicationList.First().Name = modifiedData.Name;
                    DataContext.AssignmentDatas.AddOrUpdate(curItem);
                    DataContext.SaveChanges();
                }
                else if (!curItem.ActiveState.Equals(modifiedData.ActiveState))
                {
                    curItem.ActiveState = modifiedData.ActiveState;
                    DataContext.AssignmentDatas.AddOrUpdate(curItem);
                    DataContext.SaveChanges();
                }
                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// this will save the task data
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveTaskData(TaskData modifiedData)
        {
            bool retVal = false;
            try
            {
                if (!DataContext.TaskDatas.Any(a => a.Id.Equals(modifiedData.Id)))
                {
                    DataContext.TaskDatas.Add(modifiedData);
                    retVal = true;
                }
                else
                {
                    // Each application is passed to SaveApplicationData, and the loop stops at the
                    // first failure. With an empty ApplicationList, retVal stays false and the
                    // task is not updated.
                    foreach (var ap in modifiedData.ApplicationList)
                    {
                        retVal = this.SaveApplicationData(ap);
                        if (!retVal)
                        {
                            break;
                        }
                    }

                    if (retVal)
                    {
                        // Runs only when every application succeeded, so a failed application
                        // leaves the stored task untouched.
                        DataContext.TaskDatas.AddOrUpdate(modifiedData);
                    }
                }
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// this will save the application data
        /// </summary>
        /// <param name="modifiedData"></param>
        /// <returns></returns>
        public bool SaveApplicationData(ApplicationData modifiedData)
        {
            bool retVal = false;
            try
            {
                if (!DataContext.ApplicationDatas.Any(a => a.Id.Equals(modifiedData.Id)))
                {
                    DataContext.ApplicationDatas.Add(modifiedData);
                }

                retVal = true;
            }
            catch (Exception ex)
            {
                this.CaptureErrorLog(CODE_FILE, Environment.UserName, Environment.MachineName, ex.ToString());
            }

            return retVal;
        }

        #endregion
        #region private functions
        #endregion
        #region Properties
        #endregion
    }
}
