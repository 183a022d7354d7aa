using Environment = System.Environment;
using System;
using System.Data.Entity;
using System.Collections.Generic;
using System.Linq;
using Fentenor.Enums;
using FenteNor.Repository;
using Fentenor.Model;

namespace FenteNor.Repository
{
    /// <summary>
    /// Handles the interface for retrieval and saving of assignment data via the ORM - EF
    /// </summary>
    public partial class AssignmentDataRepository : BaseRepository<FentenorDataContext>
    {


        #region Methods


        #region Read Methods


        /// <summary>
        /// Loads an assignment data object but only loads the log data associated with the current set log data id.
        /// Also used when exporting the selected data for job data export.
        /// </summary>
        /// <param name="dataId">Guid that contains the assignment data id to query</param>
        /// <param name="includeLogData">True to also load the GPS data of the first log</param>
        /// <returns>The assignment data object, list of tasks, list of applications.</returns>
        public AssignmentData LoadDataById(Guid dataId, bool includeLogData = false)
        {
            AssignmentData assignmentData = new AssignmentData();

            try
            {
                // Task applications are eager loaded together with their data profiles and log
                // lists. The GPS rows of logs are not included here.
                assignmentData = (from a in DataContext.AssignmentDatas where a.Id.Equals(dataId) select a).
                    Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.ApplicationDataProfileList))).
                    Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.LogList))).
                    FirstOrDefault();

                if (includeLogData)
                {
                    // This chain of FirstOrDefault calls assumes at least one task, application
                    // and log exist. Any missing level or no match for dataId throws, the
                    // exception is logged, and the result is returned without GPS data.
                    Guid firstLogId = assignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.FirstOrDefault().Id;

                    assignmentData.TaskList.FirstOrDefault().ApplicationList.FirstOrDefault().LogList.FirstOrDefault().GPSDataList = LoadGPSData(firstLogId);
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            // Returns null when no row matches dataId. Returns a new empty object only if the
            // query itself threw.
            return assignmentData;
        }


        /// <summary>
        /// Loads an assignment data object with basic meta data. Used for data conversion when the serial communications part has 
        /// converted the data from a binary format to the CSV import format.
        /// </summary>
        /// <param name="dataId">The assignment data id</param>
        /// <param name="aircraftId">The unit code the assignment is destined for</param>
        /// <param name="companyId">The company id associated with the data</param>
        /// <returns>Assignment data object with some added meta data.</returns>
        public AssignmentData LoadAssignmentDataById(Guid dataId, ref Guid aircraftId, ref Guid companyId)
        {
            AssignmentData asnData = new AssignmentData();
            try
            {
                asnData = (from a in DataContext.AssignmentDatas where a.Id.Equals(dataId) select a).
                        Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.ApplicationDataProfileList))).
                        FirstOrDefault();


                // Both ref ids are left as passed in when no assignment matches, and the method
                // returns null in that case.
                if (asnData != null)
                {
                    // The aircraft is taken from the most recently created AircraftAssignment
                    // across all assignments, not one linked to dataId. It falls back to
                    // Guid.Empty when the table is empty.
                    aircraftId = DataContext.AircraftAssignments.Count() > 0 ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;
                    // Only unlocks with UnlockTypeId 1 are considered, and the newest by
                    // CreatedDate gives the company. If there are none, companyId is Guid.Empty.
                    CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals(1)).OrderByDescending(a => a.CreatedDate).FirstOrDefault();
                    companyId = unlock != null ? unlock.CompanyId : Guid.Empty;
                }

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return asnData;

        }


        /// <summary>
        /// Loads an assignment data object with basic meta data. Used for data conversion when the serial communications part has 
        /// converted the data from a binary format to the CSV import format.
        /// </summary>
        /// <param name="name">The assignment data name</param>
        /// <param name="aircraftId">The unit code the assignment is destined for</param>
        /// <param name="companyId">The company id associated with the data</param>
        /// <returns>Assignment data object with some added meta data.</returns>
        public AssignmentData LoadAssignmentDataByName(string name, ref Guid aircraftId, ref Guid companyId)
        {
            AssignmentData asnData = new AssignmentData();
            try
            {
                asnData = (from a in DataContext.AssignmentDatas where a.Name.Equals(name) select a).
                        Include(t => t.TaskList.Select(a => a.ApplicationList.Select(b => b.ApplicationDataProfileList))).
                        FirstOrDefault();


                if (asnData != null)
                {
                    // Same lookup as in LoadAssignmentDataById: the newest aircraft assignment
                    // overall, regardless of the named job.
                    aircraftId = DataContext.AircraftAssignments.Count() > 0 ? DataContext.AircraftAssignments.OrderByDescending(a => a.CreatedDate).FirstOrDefault().AircraftId : Guid.Empty;
                    CompanyUnlock unlock = DataContext.CompanyUnlocks.Where(a => a.UnlockTypeId.Equals(1)).OrderByDescending(a => a.CreatedDate).FirstOrDefault();
                    companyId = unlock != null ? unlock.CompanyId : Guid.Empty;
                }

            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return asnData;

        }


        /// <summary>
        /// Loads an assignment data object but only loads the log data associated with the current set of log data.
        /// Also used when exporting the selected data for job data export.
        /// </summary>
        /// <param name="dataName">Name of the assignment to load</param>
        /// <returns>The assignment data object, list of tasks, list of applications, and associated log data.</returns>
        public AssignmentData LoadDataForExportByName(string dataName)
        {
            AssignmentData returnData = new AssignmentData();
            // Name lookup takes the first match. When several jobs share a name, which one is
            // returned is not defined because there is no ordering.
            AssignmentData data = DataContext.AssignmentDatas.Where(a => a.Name.Equals(dataName)).FirstOrDefault();
            if (data != null)
            {
                returnData = LoadDataById(data.Id);
            }

            // An unknown name yields a new empty AssignmentData rather than null.
            return returnData;
        }


        /// <summary>
        /// Load the assignment data object by name
        /// </summary>
        /// <param name="dataName">The assignment data name to load</param>
        /// <returns>The assignment data object</returns>
        public AssignmentData LoadDataByName(string dataName)
        {
            AssignmentData returnData = new AssignmentData();
            AssignmentData data = DataContext.AssignmentDatas.Where(a => a.Name.Equals(dataName)).FirstOrDefault();
            if (data != null)
            {
                // LoadAssignmentDataAndSetActiveLogData is used here, unlike the export path,
                // which goes through LoadDataById.
                returnData = LoadAssignmentDataAndSetActiveLogData(data.Id);
            }
            return returnData;

        }


        /// <summary>
        /// Loads a list of task data object that contain application list information
        /// </summary>
        /// <returns>List of task data objects</returns>
        public List<TaskData> LoadTaskAndApplicationData()
        {
            List<TaskData> tasks = new List<TaskData>();

            try
            {
                // Loads every task in the context with its applications. There is no filter by
                // assignment.
                tasks = DataContext.TaskDatas.Include(a => a.ApplicationList).ToList();
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }

            return tasks;

        }

        /// <summary>
        /// Loads the GPS data by the log data id that contains unsaved GPS data
        /// </summary>
        /// <param name="recordCount">Number of GPS data records to return with the log data</param>
        /// <param name="currentLogDataId">Guid to the log data id that contains data to import and supply the opertor</param>
        /// <returns>Log data object that contains the data in the form of GPS data records</returns>
        public LogData LoadGPSDataByLogDataId(int recordCount, ref Guid currentLogDataId)
        {
            //For serial communications. capturing live data.
            LogData returnData = null;

            try
            {
                // Guid.Empty means no log is current yet. Otherwise the current log is kept only
                // while it still has unsent rows.
                if (!currentLogDataId.Equals(Guid.Empty))
                {
                    // The ref parameter is copied to a local first because a ref parameter can't
                    // be captured by the lambda the query expression builds.
                    Guid tmpGuid = currentLogDataId;
                    returnData = (from a in DataContext.LogDatas where (a.LastSyncIndex < a.LastSaveIndex && a.LastSaveIndex > 0) && a.Id.Equals(tmpGuid) select a).FirstOrDefault();
                }

                if (currentLogDataId.Equals(Guid.Empty) || returnData == null)
                {//use the FirstOrDefault here since the query above has no longer found data to capture via serial comms
                    // Falls back to the oldest log by CreatedDate that still has unsent data. A
                    // log qualifies only when LastSaveIndex is positive and greater than
                    // LastSyncIndex.
                    returnData = (from a in DataContext.LogDatas where (a.LastSyncIndex < a.LastSaveIndex && a.LastSaveIndex > 0) select a).OrderBy(a => a.CreatedDate).FirstOrDefault();
                }

                if (returnData != null)
                {
                    // The caller's id is moved to the log actually chosen, so the next call
                    // continues with the same log until its LastSyncIndex catches up with
                    // LastSaveIndex.
                    currentLogDataId = returnData.Id;

                    // Takes at most recordCount GPS rows past LastSyncIndex, in DataIndex order;
                    // their index range then limits every other sensor list. For example, with
                    // LastSyncIndex 100 and recordCount 50, rows 101 to 150 are taken if none are
                    // missing.
                    List<GPSData> gpsData = (from a in DataContext.GPSDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex > returnData.LastSyncIndex orderby a.DataIndex select a).Take(recordCount).ToList();

                    // When the log has no GPS rows past LastSyncIndex, the log is still returned
                    // and currentLogDataId is still updated, but no data lists are attached.
                    if (gpsData.Count > 0)
                    {
                        int minIndex = gpsData.Min(a => a.DataIndex);
                        int maxIndex = gpsData.Max(a => a.DataIndex);
                        // Each sensor list is filtered to the GPS batch's inclusive DataIndex
                        // range, so a batch only holds records aligned with the GPS rows sent.
                        // Take(recordCount) also caps each list, so a sensor with more than one
                        // row per index can lose rows past the cap.
                        List<AgLaserLogData> laserData = (from a in DataContext.AgLaserLogDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<AIMMSLogData> aimmsData = (from a in DataContext.AIMMSLogDatas where a.LogDataId.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<FlowAppliedData> flowAppliedData = (from a in DataContext.FlowAppliedDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<BoomPressureData> boomPressureData = (from a in DataContext.BoomPressureDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<DryFlowData> dryFlowData = (from a in DataContext.DryFlowDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<GPSStatusData> gpsStatusData = (from a in DataContext.GPSStatusDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<LogSettingProfile> logSettingProfile = (from a in DataContext.LogSettingProfiles where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<MicronairLogData> micronairData = (from a in DataContext.MicronairLogDatas where a.LogDataId.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<SwathData> swathData = (from a in DataContext.SwathDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();
                        List<FlowTargetData> flowTargetData = (from a in DataContext.FlowTargetDatas where a.LogData.Id.Equals(returnData.Id) && a.DataIndex >= minIndex && a.DataIndex <= maxIndex orderby a.DataIndex select a).Take(recordCount).ToList();


                        // Fixed access id stamped on every batch returned with data.
                        returnData.AccessId = new Guid("25991269-35da-4453-979f-d4b3d06c989f");
                        returnData.GPSDataList = gpsData;
                        // The non-short-circuit & evaluates Count even when the list is null;
                        // ToList never returns null here, so the null check never decides the
                        // result. Lists that are empty are left unset on the log.
                        if (flowAppliedData != null & flowAppliedData.Count > 0)
                        {
                            returnData.FlowAppliedDataList = flowAppliedData;
                        }
                        if (laserData != null & laserData.Count > 0)
                        {
                            returnData.AgLaserLogDataList = laserData;
                        }
                        if (aimmsData != null & aimmsData.Count > 0)
                        {
                            returnData.AIMMSLogDataList = aimmsData;
                        }
                        if (boomPressureData != null & boomPressureData.Count > 0)
                        {
                            returnData.BoomPressureDataDataList = boomPressureData;
                        }
                        if (dryFlowData != null & dryFlowData.Count > 0)
                        {
                            returnData.DryFlowDataDataList = dryFlowData;
                        }
                        if (gpsStatusData != null & gpsStatusData.Count > 0)
                        {
                            returnData.GPSStatusDataList = gpsStatusData;
                        }
                        if (logSettingProfile != null & logSettingProfile.Count > 0)
                        {
                            returnData.LogSettingProfileList = logSettingProfile;
                        }
                        if (micronairData != null & micronairData.Count > 0)
                        {
                            returnData.MicronairDataList = micronairData;
                        }
                        if (swathData != null & swathData.Count > 0)
                        {
                            returnData.SwathDataList = swathData;
                        }
                        if (flowTargetData != null & flowTargetData.Count > 0)
                        {
                            returnData.FlowTargetDataList = flowTargetData;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }

            return returnData;

        }

        #endregion

        #region Update Methods


        /// <summary>
        /// Restores job data so it can be used by the operator
        /// </summary>
        /// <param name="id">Guid of the assignment data object to restore</param>
        /// <param name="newJobName">New job name to assign to the job so it can be seen in the job list</param>
        /// <returns>True if successful</returns>
        public bool RestoreJob(Guid id, string newJobName)
        {
            bool isSaveSuccess = false;
            try
            {
                AssignmentData asData = (from a in DataContext.AssignmentDatas
                                         where a.Id.Equals(id)
                                         select a).FirstOrDefault();
                // An unknown id returns false without logging anything.
                if (asData != null)
                {
                    // Restoring reactivates the job and renames it in one save. True is returned
                    // only when the row was found and Save did not throw.
                    asData.ActiveState = E_ActiveState.Active;
                    asData.Name = newJobName;
                    Save(asData);
                    isSaveSuccess = true;
                }
            }
            catch (Exception ex)
            {
                CaptureErrorLog(CODE_FILE, System.Environment.UserName, System.Environment.MachineName, ex.ToString());
            }
            return isSaveSuccess;
        }

        #endregion

        #endregion


    }
}
