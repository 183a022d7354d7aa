/*
 * Sets out how recorded flight data becomes binary log output: some members take a job
 * description, a header text and the lists of recorded data, and the others return those records
 * as a byte list or write them to a file, returning a bool.
 */
using Fentenor.Model;
using System;
using System.Collections.Generic;

namespace Fentenor.DataTransformManager.Interfaces
{
    /// <summary>
    /// Export of the recorded log lists to the binary .log format.
    /// </summary>
    public interface ILogDataTransform
    {
        /// <summary>
        /// Read-only through this interface; SetLogFileHeaderSection is its only setter.
        /// </summary>
        string LogFileHeaderSection { get; }
        bool ShiftPaintOnly { get; set; }

        void SetJobInfo(string jobName, int polyCount, int patternCount);
        void SetDataObjects(List<AgLaserLogData> agLaserLogDataList, List<FlowAppliedData> appliedDataList, List<BoomPressureData> boomPressureDataList, List<DryFlowData> dryFlowDataList, List<GPSData> gpsDataList, List<GPSStatusData> gpsStatusDataList, List<LogSettingProfile> logSettingProfile, List<SwathData> swathDataList, List<FlowTargetData> targetDataList);
        /// <summary>
        /// Takes the same nine lists as the overload above, with AIMMS and Micronair lists added at
        /// the end.
        /// </summary>
        void SetDataObjects(List<AgLaserLogData> agLaserLogDataList, List<FlowAppliedData> appliedDataList, List<BoomPressureData> boomPressureDataList, List<DryFlowData> dryFlowDataList, List<GPSData> gpsDataList, List<GPSStatusData> gpsStatusDataList, List<LogSettingProfile> logSettingProfile, List<SwathData> swathDataList, List<FlowTargetData> targetDataList, List<AIMMSLogData> aimmsDataList, List<MicronairLogData> micronairDataList);
        void SetLogFileHeaderSection(string data);
        bool ExportDataToLogFormat(string filePath, string fileName);
        bool SaveLogFormat(string fileName, List<byte> dataByteList);
        List<byte> ConvertFalconDataStructureToByteList(bool includeHeader);
    }
}
