/*
 * Keeps numbered position marks and the per-job swathing summaries that returning to a mark
 * depends on. SetMark and SetMark0 create or update a mark in CurrentStatus.Marks, stamped with
 * the current job, log, pattern and swath context, and then save the marks file; LoadMarks reads
 * that file back. ReturnMark loads the mark's job, finds its swathing in the log data or in
 * JobSwathingList, switches to B2B ferrying and copies pattern totals from
 * SwathingKeyFeaturesList. UpdateSwathingKeyFeaturesList rebuilds those lists and the job totals
 * from the job's logs, or from CurrentStatus.TmpSwathingList when there are none. Each public
 * method logs its exceptions and does not rethrow them.
 */
using MahApps.Metro.Controls.Dialogs;
using Fentenor.Enums;
using Fentenor.Model;
using Fentenor.Plugin.Infrastructure.Events;
using Fentenor.Plugin.Infrastructure.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.Eventing.Reader;
using System.IO;
using System.Linq;
using System.Security.Policy;
using System.Windows;

namespace Fentenor.Plugin.Infrastructure.Services
{
    public partial class MainControlService : IMainControlService
    {
        /// <summary>
        /// Records mark markNumber at location with flightheading: updates the existing mark with
        /// that ID in place, or appends a new one, so one number never has two entries. It then
        /// clears any returned mark, requests a push-pin reload and saves the marks file.
        /// </summary>
        public void SetMark(int markNumber, LocationPoint location, double flightheading)
        {
            try
            {
                // These defaults are what the mark keeps when the swathing context can't be read.
                E_PatternType tmpCurrentPattern = E_PatternType.None;
                E_FlowMode tmpFlowMode = E_FlowMode.None;
                int tmpSwathNumber = 0;
                double tmpSwathWidth = 0;
                double tmpSwathHeading = 0;

                // The empty catch lets a mark be set with no swath lines or field data. Reads run
                // in order, so a failure keeps the values read before it. For example, if the
                // current field has no swath lines, pattern, flow mode, swath number and width are
                // stored but the heading stays 0.
                try
                {
                    tmpCurrentPattern = CurrentStatus.Swathing.CurrentPattern;
                    tmpFlowMode = ApplicationFlowControlModel.FlowMode;
                    // The swath number is the one stored for the current field index.
                    tmpSwathNumber = CurrentStatus.Swathing.FieldCurrentSwathNumber[CurrentStatus.Swathing.CurrentFieldNumber];
                    tmpSwathWidth = GetActualSwathWidth(true).UserValue;
                    // The swath heading is the AB heading of the current field's first swath line,
                    // converted from radians to degrees.
                    tmpSwathHeading = TrackingData.RadianToDegree(CurrentStatus.Swathing.FieldSwathLines[CurrentStatus.Swathing.CurrentFieldNumber][0].GetABHeadingRad());
                }
                catch{}

                //Resync record index if statement data (from horn trip switch) has 0 as index when processd later
                int tmpDataIndex = CurrentStatus.TrackingData.DataIndex;
                // A zero tracking index falls back to the data service's index. If that is also
                // zero, GPS data queuing is switched on and index 1 is used, so the stored mark
                // never carries index 0. Either fallback is logged as a warning.
                if (tmpDataIndex.Equals(0))
                {
                    tmpDataIndex = _falconDataService.DataIndex;
                    if (tmpDataIndex.Equals(0))
                    {
                        AddGPSDataToQueue = true;
                        tmpDataIndex = 1;
                    }
                    var err1 = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Warning  : SetMark [{markNumber}] Using FalconService DataIndex: {tmpDataIndex}.";
                    string error = $"{err1} : Exception : {$"Current Status DataIndex: 0 so using FalconService DataIndex: {tmpDataIndex}"}.";
                    _loggingService.SaveLogFile(err1, error);
                }

                // Marks are matched by ID alone. FirstOrDefault means only the first mark with
                // that ID is updated.
                Mark tmpMarkPin = CurrentStatus.Marks.Where(a => a.ID.Equals(markNumber)).FirstOrDefault();

                if (tmpMarkPin != null)
                {
                    // The update branch overwrites every context field, including location and
                    // job, and also stamps LastModified with UTC plus the configured offset.
                    tmpMarkPin.DataIndex = tmpDataIndex;
                    tmpMarkPin.Location = location;
                    tmpMarkPin.AssignmentDataId = JobsAssignmentData.Id;
                    tmpMarkPin.JobName = JobsAssignmentData.Name;
                    tmpMarkPin.LogDataId = ActiveLogData.Id;
                    tmpMarkPin.LoggedPattern = tmpCurrentPattern;
                    tmpMarkPin.LastModified = DateTime.UtcNow + CurrentStatus.UTCOffset;
                    tmpMarkPin.FlowMode = tmpFlowMode;
                    tmpMarkPin.SwathNumber = tmpSwathNumber;
                    tmpMarkPin.SwathWidth = tmpSwathWidth;
                    tmpMarkPin.Heading = tmpSwathHeading;
                    tmpMarkPin.FlightHeadingDeg = flightheading;
                    // Setting a mark cancels any return in progress, because ReturnedMarkNumber -1
                    // means no returned mark.
                    ReloadPushPinsRequired = true;
                    CurrentStatus.ReturnedMarkNumber = -1;
                    tmpMarkPin.SwathingId = CurrentStatus.Swathing.Id;

                }
                else
                {
                    // A new mark gets the same context as an update, except LastModified, which is
                    // not set here.
                    tmpMarkPin = new Mark()
                    {
                        ID = markNumber,

                        DataIndex = tmpDataIndex,

                        Location = location,

                        AssignmentDataId = JobsAssignmentData.Id,
                        JobName = JobsAssignmentData.Name,

                        LogDataId = ActiveLogData.Id,
                        LoggedPattern = tmpCurrentPattern,
                        FlowMode = tmpFlowMode,
                        SwathNumber = tmpSwathNumber,
                        SwathWidth = tmpSwathWidth,
                        Heading = tmpSwathHeading,
                        FlightHeadingDeg = flightheading,

                        SwathingId = CurrentStatus.Swathing.Id
                    };

                    CurrentStatus.Marks.Add(tmpMarkPin);
                    ReloadPushPinsRequired = true;
                    CurrentStatus.ReturnedMarkNumber = -1;
                }

                // Mark 0 is also kept as LastMark, for quick access to the most recent default
                // mark.
                if (markNumber.Equals(0)) CurrentStatus.LastMark = tmpMarkPin;

                // The marks file is saved after every set, whether the mark was created or
                // updated.
                SaveMarksFileAsync();
            }
            catch (Exception ex)
            {
                var err1 = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : SetMark [{CODE_FILE}].";
                string error = $"{err1} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(err1, error);
            }
        }
        /// <summary>
        /// Sets mark 0 at the current tracking latitude and longitude. Its flight heading is the
        /// UserValue of the recent heading average for the configured tracking input.
        /// </summary>
        public void SetMark0()
        {
            SetMark(0, new LocationPoint(CurrentStatus.TrackingData.Latitude.Value, CurrentStatus.TrackingData.Longitude.Value), 
                     CurrentStatus.TrackingData.RecentHeadingAverage(_configManagerService.TrackingInput).UserValue);
        }

        /// <summary>
        /// Loads the marks list from Files/Marks/Marks.json under the application path, creating
        /// the folder first if it is missing. If the file doesn't exist, CurrentStatus.Marks is
        /// left as it was.
        /// </summary>
        public void LoadMarks()
        {
            try
            {
                string tmpMarkDir = Path.Combine(_appPath, "Files", "Marks");
                if (!(Directory.Exists(tmpMarkDir))) Directory.CreateDirectory(tmpMarkDir);

                string tmpSaveLocation = Path.Combine(_appPath, "Files", "Marks", "Marks.json");

                if (File.Exists(tmpSaveLocation))
                {
                    CurrentStatus.Marks = new List<Mark>().FromJsonFile(tmpSaveLocation);

                    // A null result from reading the JSON file is handed to RestoreMarkFromBackup
                    // with the same path.
                    if (CurrentStatus.Marks == null)
                    {
                        RestoreMarkFromBackup(tmpSaveLocation);
                    }
                }
            }
            catch (Exception ex)
            {
                var err1 = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : LoadMarks [{CODE_FILE}].";
                string error = $"{err1} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(err1, error);
            }
        }

        /// <summary>
        /// Returns to mark 0, the mark set by SetMark0.
        /// </summary>
        public bool ReturnMark0()
        {
            return ReturnMark(0);
        }

        /// <summary>
        /// Returns to mark markNumber: loads the job named on the mark, installs the swathing the
        /// mark was taken in, and switches to B2B ferrying toward the mark's location and heading.
        /// The result is true only when a swathing is found and installed.
        /// </summary>
        public bool ReturnMark(int markNumber)
        {
            bool bResult = false;
            // Clearing the returned mark first means any failed return leaves no returned mark
            // set.
            CurrentStatus.ReturnedMarkNumber = -1;

            try
            {
                // An empty or null marks list, or an unknown mark number, returns false without
                // setting B2BError. Failures after the mark is found do set B2BError.
                if (CurrentStatus.Marks != null && CurrentStatus.Marks.Count > 0)
                {
                    Mark markToReturn = CurrentStatus.Marks.Where(a => a.ID.Equals(markNumber)).FirstOrDefault();

                    if (markToReturn != null)
                    {

                        if (_falconDataService.MarkExist(markToReturn))
                        {
                            // The job is loaded by the name stored on the mark and applied without
                            // saving. A false result leads to B2BError.
                            bResult = JobsWithLogsAssignmentDataChange(_falconDataService.LoadJobByName(markToReturn.JobName), false);
                            if (bResult)
                            {
                                // The swathing is first looked up from the mark's log data at its
                                // data index. If that finds nothing and the mark has a swathing
                                // Id, the in-memory JobSwathingList is searched for that Id.
                                Swathing tmpSwathing = _falconDataService.GetSwathingByLogDataId(markToReturn.LogDataId, markToReturn.DataIndex);
                                if (tmpSwathing == null && !markToReturn.SwathingId.Equals(Guid.Empty))
                                {
                                    tmpSwathing = JobSwathingList.Where(a => a.Id.Equals(markToReturn.SwathingId)).FirstOrDefault();
                                }


                                if (tmpSwathing != null)
                                {
                                    // The found swathing becomes the current one. Its lines are
                                    // flagged as updated, and the mark's location, number and
                                    // flight heading become the B2B target.
                                    CurrentStatus.Swathing = tmpSwathing;
                                    CurrentStatus.Swathing.SwathLinesUpdated = true;
                                    CurrentStatus.CurrentFerryingType = E_FerryingType.B2B;
                                    CurrentStatus.ReturnedMarkLocation = markToReturn.Location;
                                    CurrentStatus.ReturnedMarkNumber = markToReturn.ID;
                                    CurrentStatus.ReturnedMarkHeadingDeg = markToReturn.FlightHeadingDeg;

                                    // Set Bool List for B2B for Multi-field B2B to false.
                                    CurrentStatus.MultiB2BFieldFinished = new List<bool>();
                                    // One false flag is added per field in FieldSwathMarkers. For
                                    // example, a swathing with three fields starts B2B with
                                    // [false, false, false].
                                    for (int i = 0; i < CurrentStatus.Swathing.FieldSwathMarkers.Count; i++)
                                    {
                                        CurrentStatus.MultiB2BFieldFinished.Add(false);
                                    }

                                    // The flight mode switch is told about the change to B2B
                                    // ferrying.
                                    CurrentStatus.StatusChanges.FlightModeSwitch.SetStatusChange(new FlightModeSwitchStatusChangeInfo(E_FerryingType.B2B));

                                    // The default end point is captured here but only assigned
                                    // below, and only if the swathing has no end point.
                                    MarkerPoint endPoint = CurrentStatus.Swathing.EndPoint.Default();
                                    // The stored pattern is matched to a summary by pattern
                                    // type. With no match, the swathing keeps its own
                                    // totals.
                                    var tmpNewB2BSwathDisplayPatternInfo = SwathingKeyFeaturesList.Where(a => a.Pattern == markToReturn.LoggedPattern).FirstOrDefault();
                                    if (tmpNewB2BSwathDisplayPatternInfo != null)
                                    {
                                        CurrentStatus.Swathing.PatternArea = tmpNewB2BSwathDisplayPatternInfo.PatternArea;
                                        CurrentStatus.Swathing.PatternTime = tmpNewB2BSwathDisplayPatternInfo.PatternTime;
                                        // Missing quantity objects are replaced with those of a
                                        // new Swathing, so the Value assignments below have an
                                        // object to write to.
                                        if (CurrentStatus.Swathing.PatternLiquidVolume == null)
                                        {
                                            CurrentStatus.Swathing.PatternLiquidVolume = new Swathing().PatternLiquidVolume;
                                        }
                                        if (CurrentStatus.Swathing.PatternDryGateWeight == null)
                                        {
                                            CurrentStatus.Swathing.PatternDryGateWeight = new Swathing().PatternDryGateWeight;
                                        }
                                        if (CurrentStatus.Swathing.PatternDryMeteredWeight == null)
                                        {
                                            CurrentStatus.Swathing.PatternDryMeteredWeight = new Swathing().PatternDryMeteredWeight;
                                        }
                                        // Only the Value of each quantity is copied from the
                                        // summary; the swathing keeps its own objects.
                                        CurrentStatus.Swathing.PatternLiquidVolume.Value = tmpNewB2BSwathDisplayPatternInfo.PatternLiquidVolume.Value;
                                        CurrentStatus.Swathing.PatternDryGateWeight.Value = tmpNewB2BSwathDisplayPatternInfo.PatternDryGateWeight.Value;
                                        CurrentStatus.Swathing.PatternDryMeteredWeight.Value = tmpNewB2BSwathDisplayPatternInfo.PatternDryMeteredWeight.Value;

                                        if (CurrentStatus.Swathing.SwathWidth == null) CurrentStatus.Swathing.SwathWidth = new Swathing().SwathWidth;
                                        CurrentStatus.Swathing.SwathWidth.Value = tmpNewB2BSwathDisplayPatternInfo.SwathWidth.Value;
                                    }

                                    // An existing end point is kept; only a missing one gets the
                                    // default.
                                    if (CurrentStatus.Swathing.EndPoint == null) CurrentStatus.Swathing.EndPoint = endPoint;

                                    // Turn on offer to clear trim
                                    CurrentStatus.OfferToClearTrim = true;

                                    bResult = true;
                                }
                                else
                                {
                                    // A job that loads but has no matching swathing still ends as
                                    // B2BError, with false returned.
                                    CurrentStatus.MainJobStatus = E_MainJobStatus.B2BError;
                                    bResult = false;
                                }
                            }
                            else
                            {
                                CurrentStatus.MainJobStatus = E_MainJobStatus.B2BError;
                            }
                        }
                        else
                        {
                            CurrentStatus.MainJobStatus = E_MainJobStatus.B2BError;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with the mark number and also ends as B2BError with
                // false returned.
                var err1 = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : ReturnMark [{markNumber.ToString()}].";
                string error = $"{err1} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(err1, error);
                CurrentStatus.MainJobStatus = E_MainJobStatus.B2BError;
                bResult = false;
            }

            return bResult;
        }

        /// <summary>
        /// Forwards to the three-argument overload with true as the third argument and discards its
        /// result.
        /// </summary>
        public void JobsAssignmentDataChange(AssignmentData data, bool saveData)
        {
            JobsAssignmentDataChange(data, saveData, true);
        }

        /// <summary>
        /// Marks a new-pattern request before forwarding with false as the third argument. The flag
        /// is set before the call, so the overload can see it.
        /// </summary>
        public void CreateNewJobPattern(AssignmentData data, bool saveData)
        {
            CreateNewPatternInitiated = true;
            JobsAssignmentDataChange(data, saveData, false);
        }

        /// <summary>
        /// Same forwarding as JobsAssignmentDataChange, but returns the overload's result.
        /// ReturnMark uses that result to decide whether to go on.
        /// </summary>
        public bool JobsWithLogsAssignmentDataChange(AssignmentData data, bool saveData)
        {
            bool tmpResult = JobsAssignmentDataChange(data, saveData, true);

            return tmpResult;
        }

        /// <summary>
        /// Rebuilds JobSwathingList, the log name lists and both key-feature lists for job data. It
        /// then recomputes job totals so that each swathing group is counted once, using its newest
        /// entry.
        /// </summary>
        public void UpdateSwathingKeyFeaturesList(AssignmentData data)
        {
            try
            {
                // Every list is replaced before anything else. An early return or an exception
                // therefore leaves empty lists rather than those of a previous job.
                JobSwathingList = new List<Swathing>();
                LogDataLoadList = new List<LogDataExportInfo>();
                LogDataLoadNameList = new ObservableCollection<string>();
                HistoricalAppliedDataList = new List<HistoricalAppliedData>();
                SwathingKeyFeaturesList = new List<SwathingKeyFeatures>();
                LogIndexForLoadedSwathing = 0;

                // For this one fixed job Id the method stops with empty lists, and the job and
                // swath totals below are left unchanged.
                if (data.Id.Equals(new Guid("da2e2377-a0c4-450e-96f7-bf57b240d7d0")))
                    return;

                ObservableCollection<string> datelist = new ObservableCollection<string>();

                var PointsList = new List<Fentenor.Model.Polygon>();
                int polygonCount = 0;
                // Polygons come from the first task's first application. Their count is copied
                // onto every log entry.
                var tmpPolyAppData = data.TaskList[0].ApplicationList[0].ApplicationDataProfileList.Where(a => a.ProfileType == E_ApplicationDataProfileType.PolygonList)
                        .FirstOrDefault();
                if (tmpPolyAppData != null)
                {
                    PointsList = tmpPolyAppData.SerializedData.FromBinaryString<List<Fentenor.Model.Polygon>>();
                    polygonCount = PointsList.Count;
                }

                List<LogData> tmpLogList = _falconDataService.GetLogDataListById(data.Id);

                if (tmpLogList != null
                    && tmpLogList.Count > 0)
                {
                    int cntr = 0;
                    string lastDateAdded = string.Empty;
                    foreach (LogData datarow in tmpLogList)
                    {

                        // Logs with LastSaveIndex 0 are skipped. Names use the log's modified day
                        // as yyMMdd plus a counter that restarts whenever the day differs from the
                        // previously added log. For example, two logs from one day and one from
                        // the next are numbered _0, _1, _0.
                        if (datarow.LastSaveIndex > 0)
                        {
                            if (!lastDateAdded.Equals(datarow.LastModified.ToString("yyMMdd")))
                            {
                                cntr = 0;
                                lastDateAdded = datarow.LastModified.ToString("yyMMdd");
                            }

                            string tmpLogName = $"{data.Name.NoExtensionFalconJob()}-Log_{lastDateAdded}_{cntr}";

                            LogDataLoadList.Add(
                                new LogDataExportInfo()
                                {
                                    Id = datarow.Id,
                                    LogDataName = tmpLogName,
                                    LastModifiedDate = datarow.LastModified,
                                    RecordCount = datarow.LastSaveIndex,
                                    JobName = data.Name,
                                    PolygonCount = polygonCount
                                });

                            datelist.Add(tmpLogName);

                            cntr++;
                        }
                    }

                    // The name list is shown in reverse order of the log list.
                    LogDataLoadNameList = new ObservableCollection<string>(datelist.Reverse<string>());
                }

                AllSwathingKeyFeaturesList = new List<SwathingKeyFeatures>();
                // This runs with the freshly built LogDataLoadList, before any swathing is read.
                ReloadAndAppendLogApplicationData(LogDataLoadList);
                if (LogDataLoadList.Count > 0)
                {
                    for (int i = 0; i < LogDataLoadList.Count; i++)
                    {
                        // For each log, only the swathing profile with the highest DataIndex is
                        // used. It is deserialized and passed through Swathing.UpdateSwathing, and
                        // a null result skips the log.
                        var logSettingProfileList = _falconDataService.GetDataListByLogDataId<LogSettingProfile>(LogDataLoadList[i].Id, E_LogSettingProfileType.Swathing);

                        if (logSettingProfileList.Count > 0)
                        {
                            Swathing tmpSwathing = logSettingProfileList.ToList().OrderBy(a => a.DataIndex).ToList().LastOrDefault().SerializedData.FromBinaryString<Swathing>();
                            if (tmpSwathing != null)
                            {
                                tmpSwathing = Swathing.UpdateSwathing(tmpSwathing);
                            }
                            if (tmpSwathing == null) continue;
                            JobSwathingList.Add(tmpSwathing);

                            // indexInLogList holds the position in LogDataLoadList, not the
                            // position in the key lists.
                            SwathingKeyFeatures sKFeaturesNew = new SwathingKeyFeatures()
                            {
                                Pattern = tmpSwathing.CurrentPattern,
                                LastUpdate = tmpSwathing.LastModified,
                                indexInLogList = i,
                                InLogDataId = LogDataLoadList[i].Id,
                                CurrentSwathNumber = tmpSwathing.FieldCurrentSwathNumber[tmpSwathing.CurrentFieldNumber],
                                CurrentFieldNumber = tmpSwathing.CurrentFieldNumber,
                                SwathingGroupId = tmpSwathing.SwathingGroupId
                            };
                            // Missing quantities are counted as 0, so they add nothing to the job
                            // totals.
                            if (tmpSwathing.PatternArea != null)
                            {
                                sKFeaturesNew.PatternArea.Value = tmpSwathing.PatternArea.Value;
                            }
                            else
                            {
                                sKFeaturesNew.PatternArea.Value = 0;
                            }
                            if (tmpSwathing.PatternTime != null)
                            {
                                sKFeaturesNew.PatternTime.Value = tmpSwathing.PatternTime.Value;
                            }
                            else
                            {
                                sKFeaturesNew.PatternTime.Value = 0;
                            }
                            if (tmpSwathing.PatternLiquidVolume != null)
                            {
                                sKFeaturesNew.PatternLiquidVolume.Value = tmpSwathing.PatternLiquidVolume.Value;
                            }
                            else
                            {
                                sKFeaturesNew.PatternLiquidVolume.Value = 0;
                            }
                            if (tmpSwathing.PatternDryGateWeight != null)
                            {
                                sKFeaturesNew.PatternDryGateWeight.Value = tmpSwathing.PatternDryGateWeight.Value;
                            }
                            else
                            {
                                sKFeaturesNew.PatternDryGateWeight.Value = 0;
                            }
                            if (tmpSwathing.PatternDryMeteredWeight != null)
                            {
                                sKFeaturesNew.PatternDryMeteredWeight.Value = tmpSwathing.PatternDryMeteredWeight.Value;
                            }
                            else
                            {
                                sKFeaturesNew.PatternDryMeteredWeight.Value = 0;
                            }
                            if (tmpSwathing.SwathWidth != null)
                            {
                                sKFeaturesNew.SwathWidth.Value = tmpSwathing.SwathWidth.Value;
                            }
                            else
                            {
                                // With no stored width, the current Value from
                                // GetActualSwathWidth(false) is used. A width of -1 is then
                                // replaced by a fixed default.
                                sKFeaturesNew.SwathWidth.Value = GetActualSwathWidth(false).Value;
                            }
                            if (sKFeaturesNew.SwathWidth.Value == -1) sKFeaturesNew.SwathWidth.Value = 22.86000000009144;

                            // The AB heading comes from the first two markers of the current
                            // field, normalized in radians. With fewer than two markers it is
                            // NegativeInfinity, so the entry is counted in the totals but is never
                            // listed.
                            if (tmpSwathing.FieldSwathMarkers[tmpSwathing.CurrentFieldNumber].Count >= 2)
                            {
                                sKFeaturesNew.ABHeading.Value = TrackingData.NormalizeRadians(TrackingData.CalculateHeadingRadFromLatLons(
                                        tmpSwathing.FieldSwathMarkers[tmpSwathing.CurrentFieldNumber][0].Latitude.Value, tmpSwathing.FieldSwathMarkers[tmpSwathing.CurrentFieldNumber][0].Longitude.Value,
                                        tmpSwathing.FieldSwathMarkers[tmpSwathing.CurrentFieldNumber][1].Latitude.Value, tmpSwathing.FieldSwathMarkers[tmpSwathing.CurrentFieldNumber][1].Longitude.Value));
                            }
                            else
                            {
                                sKFeaturesNew.ABHeading.Value = double.NegativeInfinity;
                            }

                            AllSwathingKeyFeaturesList.Add(sKFeaturesNew);
                        }
                    }
                }
                else if (CurrentStatus.TmpSwathingList != null
                    && CurrentStatus.TmpSwathingList.Count > 0)
                {
                    for (int i = 0; i < CurrentStatus.TmpSwathingList.Count; i++)
                    {
                        JobSwathingList.Add(CurrentStatus.TmpSwathingList[i]);

                        SwathingKeyFeatures sKFeaturesNew = new SwathingKeyFeatures()
                        {
                            Pattern = CurrentStatus.TmpSwathingList[i].CurrentPattern,
                            LastUpdate = CurrentStatus.TmpSwathingList[i].LastModified,
                            indexInLogList = i,
                            InLogDataId = i < LogDataLoadList.Count ? LogDataLoadList[i].Id : Guid.Empty,
                            CurrentSwathNumber = CurrentStatus.TmpSwathingList[i].FieldCurrentSwathNumber[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber],
                            SwathingGroupId = CurrentStatus.TmpSwathingList[i].SwathingGroupId
                        };
                        if (CurrentStatus.TmpSwathingList[i].PatternArea != null)
                        {
                            sKFeaturesNew.PatternArea.Value = CurrentStatus.TmpSwathingList[i].PatternArea.Value;
                        }
                        else
                        {
                            sKFeaturesNew.PatternArea.Value = 0;
                        }
                        if (CurrentStatus.TmpSwathingList[i].PatternTime != null)
                        {
                            sKFeaturesNew.PatternTime.Value = CurrentStatus.TmpSwathingList[i].PatternTime.Value;
                        }
                        else
                        {
                            sKFeaturesNew.PatternTime.Value = 0;
                        }
                        if (CurrentStatus.TmpSwathingList[i].PatternLiquidVolume != null)
                        {
                            sKFeaturesNew.PatternLiquidVolume.Value = CurrentStatus.TmpSwathingList[i].PatternLiquidVolume.Value;
                        }
                        else
                        {
                            sKFeaturesNew.PatternLiquidVolume.Value = 0;
                        }
                        if (CurrentStatus.TmpSwathingList[i].PatternDryGateWeight != null)
                        {
                            sKFeaturesNew.PatternDryGateWeight.Value = CurrentStatus.TmpSwathingList[i].PatternDryGateWeight.Value;
                        }
                        else
                        {
                            sKFeaturesNew.PatternDryGateWeight.Value = 0;
                        }
                        if (CurrentStatus.TmpSwathingList[i].PatternDryMeteredWeight != null)
                        {
                            sKFeaturesNew.PatternDryMeteredWeight.Value = CurrentStatus.TmpSwathingList[i].PatternDryMeteredWeight.Value;
                        }
                        else
                        {
                            sKFeaturesNew.PatternDryMeteredWeight.Value = 0;
                        }
                        if (CurrentStatus.TmpSwathingList[i].SwathWidth != null)
                        {
                            sKFeaturesNew.SwathWidth.Value = CurrentStatus.TmpSwathingList[i].SwathWidth.Value;
                        }
                        else
                        {
                            sKFeaturesNew.SwathWidth.Value = GetActualSwathWidth(false).Value;
                        }
                        // Same fixed default as in the log branch when the width is -1.
                        if (sKFeaturesNew.SwathWidth.Value == -1) sKFeaturesNew.SwathWidth.Value = 22.86000000009144;

                        if (CurrentStatus.TmpSwathingList[i].FieldSwathMarkers[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber].Count >= 2)
                        {
                            sKFeaturesNew.ABHeading.Value = TrackingData.NormalizeRadians(TrackingData.CalculateHeadingRadFromLatLons(
                                    CurrentStatus.TmpSwathingList[i].FieldSwathMarkers[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber][0].Latitude.Value, CurrentStatus.TmpSwathingList[i].FieldSwathMarkers[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber][0].Longitude.Value,
                                    CurrentStatus.TmpSwathingList[i].FieldSwathMarkers[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber][1].Latitude.Value, CurrentStatus.TmpSwathingList[i].FieldSwathMarkers[CurrentStatus.TmpSwathingList[i].CurrentFieldNumber][1].Longitude.Value));

                        }
                        else
                        {
                            sKFeaturesNew.ABHeading.Value = double.NegativeInfinity;
                        }

                        AllSwathingKeyFeaturesList.Add(sKFeaturesNew);
                    }
                }

                // Job and swath totals are reset before being summed again below.
                // SwathVolWtSwathNumber is set to int.MaxValue.
                CurrentStatus.JobArea.Value = 0;
                CurrentStatus.JobTime.Value = 0;
                CurrentStatus.JobLiquidVolume.Value = 0;
                CurrentStatus.JobDryGateWeight.Value = 0;
                CurrentStatus.JobDryMeteredWeight.Value = 0;

                CurrentStatus.SwathVolumeLiquid.Value = 0; 
                CurrentStatus.SwathMinus1VolumeLiquid.Value = 0; 
                CurrentStatus.SwathMinus2VolumeLiquid.Value = 0; 

                CurrentStatus.SwathWeightDryGate.Value = 0;
                CurrentStatus.SwathMinus1WeightDryGate.Value = 0; 
                CurrentStatus.SwathMinus2WeightDryGate.Value = 0;

                CurrentStatus.SwathWeightDryMetered.Value = 0;
                CurrentStatus.SwathMinus1WeightDryMetered.Value = 0; 
                CurrentStatus.SwathMinus2WeightDryMetered.Value = 0; 

                CurrentStatus.SwathVolWtSwathNumber = int.MaxValue;

                if (AllSwathingKeyFeaturesList.Count > 0)
                {
                    var tmpSeenGroupIds = new HashSet<Guid>();
                    // Entries are walked newest first, so the newest entry of each group is the
                    // one counted.
                    foreach (SwathingKeyFeatures item in AllSwathingKeyFeaturesList.OrderByDescending(a => a.LastUpdate).ToList())
                    {
                        bool add = false;
                        // An entry without a group joins the first listed entry with the same
                        // pattern and AB heading rounded to two places. It takes that entry's
                        // group Id and is not counted again; with no match it gets a new group and
                        // is counted. This writes the group Id back onto the entry object.
                        if (item.SwathingGroupId.Equals(Guid.Empty))
                        {
                            int tmpindex = SwathingKeyFeaturesList.FindIndex(a => a.Pattern == item.Pattern && Math.Round(a.ABHeading.UserValue, 2) == Math.Round(item.ABHeading.UserValue, 2));
                            if (tmpindex == -1)
                            {
                                item.SwathingGroupId = Guid.NewGuid();
                                add = true;
                            }
                            else
                            {
                                item.SwathingGroupId = SwathingKeyFeaturesList[tmpindex].SwathingGroupId;
                            }
                        }
                        else if (tmpSeenGroupIds.Add(item.SwathingGroupId) && !SwathingKeyFeaturesList.Any(a => a.SwathingGroupId.Equals(item.SwathingGroupId)))
                        {
                            add = true;
                        }

                        if (add)
                        {
                            // Only add values if unique
                            CurrentStatus.JobArea.Value = CurrentStatus.JobArea.Value + item.PatternArea.Value;
                            CurrentStatus.JobTime.Value = CurrentStatus.JobTime.Value + item.PatternTime.Value;
                            CurrentStatus.JobLiquidVolume.Value = CurrentStatus.JobLiquidVolume.Value + item.PatternLiquidVolume.Value;
                            CurrentStatus.JobDryGateWeight.Value = CurrentStatus.JobDryGateWeight.Value + item.PatternDryGateWeight.Value;
                            CurrentStatus.JobDryMeteredWeight.Value = CurrentStatus.JobDryMeteredWeight.Value + item.PatternDryMeteredWeight.Value;

                            // Only entries with a finite AB heading are listed. IsInfinity already
                            // covers the negative-infinity marker.
                            if (!double.IsNaN(item.ABHeading.Value) && !double.IsNegativeInfinity(item.ABHeading.Value) && !double.IsInfinity(item.ABHeading.Value))
                            {
                                SwathingKeyFeaturesList.Add(item);
                            }
                        }
                    }

                    // Listed entries are reordered by where their group first appears in
                    // AllSwathingKeyFeaturesList, which follows log order. Each is then given its
                    // position as indexInKeyList.
                    SwathingKeyFeaturesList = SwathingKeyFeaturesList.OrderBy(b => AllSwathingKeyFeaturesList.FindIndex(a => a.SwathingGroupId == b.SwathingGroupId)).ToList();

                    for (int i = 0; i < SwathingKeyFeaturesList.Count; i++) SwathingKeyFeaturesList[i].indexInKeyList = i;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged with the job name. The lists may be left part-built.
                var err1 = $"{DateTime.UtcNow + CurrentStatus.UTCOffset} : Failed  : UpdateSwathingKeyFeaturesList [{data.Name}].";
                string error = $"{err1} : Exception : {ex.ToString()}.";
                _loggingService.SaveLogFile(err1, error);
            }
        }
    }
}
