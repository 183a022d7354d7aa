/*
 * Declares file import and export operations for jobs, record files, lookup tables, obstacles and
 * log data. Each operation reports success as a bool, inside a tuple, or as a Task of bool for the
 * async export.
 */
using Fentenor.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Fentenor.Plugin.Infrastructure.Interfaces
{
    public interface IDataTransformService
    {
        bool ImportSRecData(string SRecPath, SRecLoading SRL);
        bool ImportJobData(string[] jobPathList, bool importAsFlex);
        /// <summary>
        /// Overload that also returns, through an out list, the path and job name of each file that
        /// failed to import.
        /// </summary>
        bool ImportJobData(string[] jobPathList, bool importAsFlex, out List<(string jobPath, string jobName)> failList);
        (bool, List<OffsetLookupTable>, int) ImportLookupTable(string[] LookupTablePathList);
        (bool, List<Obstacle>, int) ImportDOFObstacles(string[] LookupTablePathList);
        /// <summary>
        /// Takes header text as a string, separate from the export calls that take the data.
        /// </summary>
        void SetLogFileHeaderSection(string data);
        /// <summary>
        /// Writes one export to a given path and file name; the combined variants take a list of
        /// exports instead.
        /// </summary>
        bool ExportDataToLogFormat(string filePath, string fileName, LogDataExportInfo logData);
        bool ExportDataToCombinedLogFormat(List<LogDataExportInfo> logDataExportInfoList, string fileName);
        /// <summary>
        /// The async combined export adds a file path that the synchronous combined overload does
        /// not take.
        /// </summary>
        Task<bool> ExportDataToCombinedLogFormatAsync(string filePath, List<LogDataExportInfo> logDataExportInfoList, string fileName);
    }
}
